/*
 * Checks player movement in the side-view Cave and the top-down Market, plus ladders, door spawns,
 * the following camera and its zoom, and scene effects. Walking covers 0.04 units a step, so 25
 * steps move one unit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MovementTests : GameTest
{
    [Fact]
    public void SideViewWalksFacesJumpsFromTheGroundOnlyAndLands()
    {
        Load("Cave");
        Run("RightArrow 25");
        AssertAt(-4, -0.18f);
        Assert.Equal(Movements.Direction.RIGHT, Movements.GetCurrentDirection());
        Run("LeftArrow 10\nwait 1");
        AssertAt(-4.4f, -0.18f);
        Assert.Equal(Movements.Direction.LEFT, Movements.GetCurrentDirection());
        // Held in the air, Space jumps no more: one jump peaks below 0.7.
        Run("Space 30");
        Assert.InRange(Player.transform.position.y, 0.2f, 0.7f);
        // Sixty waits bring the player back to the ground at -0.18 with no sideways drift.
        Run("wait 60");
        AssertAt(-4.4f, -0.18f);
        Assert.Equal(0, Player.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void LadderSnapsAndClimbsUntilLeftAndCarriesIntoNextScene()
    {
        Load("Cave");
        PlaceAt(1.6f, -0.18f);
        // Walking through the ladder without up or down keeps the walk.
        Run("RightArrow 1");
        Assert.True(Player.GetComponent<Animator>().GetBool("isWalking"));
        // Up snaps x from 1.6 to the ladder's 1.7 and climbs 0.3 in eleven steps, with gravity
        // off.
        Run("UpArrow 11");
        AssertAt(1.7f, 0.12f);
        Assert.Equal(0, Player.GetComponent<Rigidbody2D>().gravityScale);
        Run("LeftArrow 15");
        Assert.Equal(1, Player.GetComponent<Rigidbody2D>().gravityScale);

        SceneChanger door = new GameObject("Door").AddComponent<SceneChanger>();
        door.sceneToGoTo = "Cave";
        door.canClimb = true;
        // A door flagged canClimb carries climbing into the reloaded scene, with gravity still
        // off.
        door.ChangeScene();
        Run("wait 1");
        Assert.Equal(0, Player.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void TopDownMovesFourWaysWithoutGravityHorizontalFirst()
    {
        Load("Market");
        // No gravity here: ten waits after ten steps up leave y at 0.4.
        Run("UpArrow 10\nwait 10");
        AssertAt(0, 0.4f);
        Assert.Equal(Movements.Direction.UP, Movements.GetCurrentDirection());
        Input.SetKey(KeyCode.UpArrow, true);
        Run("RightArrow 10");
        Input.SetKey(KeyCode.UpArrow, false);
        // With up held, right moves the player only along x: horizontal input wins.
        AssertAt(0.4f, 0.4f);
        Run("DownArrow 5\nLeftArrow 5");
        // Five steps each way take 0.2 off both coordinates, and the last key sets the facing.
        AssertAt(0.2f, 0.2f);
        Assert.Equal(Movements.Direction.LEFT, Movements.GetCurrentDirection());
    }

    [Fact]
    public void DoorPlacesAndTurnsPlayerAtSpawnOfNextScene()
    {
        Load("Cave");
        Run("LeftArrow 30\nReturn");
        Assert.Equal("RichNeighbourhood", Scene);
        // Thirty steps left reach the Cave's left door; the next scene's spawn puts the player at
        // the origin, facing DOWN.
        AssertAt(0, 0);
        Assert.Equal(Movements.Direction.DOWN, Movements.GetCurrentDirection());
    }

    [Fact]
    public void CameraFollowsAndKeepsItsZoomWithinBoundsIntoNextScene()
    {
        Load("Cave");
        Run("RightArrow 10");
        Assert.Equal(Player.transform.position + new Vector3(0, 0, -10), Camera.main.transform.position);
        Run("scroll 1");
        Assert.Equal(0.8f, Camera.main.orthographicSize);
        Run("scroll -0.5\nscroll -2");
        // 0.8 minus -0.5 gives 1.3, and minus -2 would give 3.3, which is clamped to 2.0.
        Assert.Equal(2.0f, Camera.main.orthographicSize);
        Load("Market");
        Assert.Equal(2.0f, Camera.main.orthographicSize);
    }

    [Fact]
    public void ForegroundGoesBehindOnlyWhilePlayerIsBelowItsBound()
    {
        Load("Cave");
        Assert.Equal(1, GameObject.Find("Foreground").transform.position.z);
        PlaceAt(0, 2);
        // At y 2 the player is past the bound, and the foreground moves to z -1.
        Assert.Equal(-1, GameObject.Find("Foreground").transform.position.z);
    }

    [Fact]
    public void GroundCheckIsGroundedOnlyWhileItsTriggerStaysOnPlatform()
    {
        Load("Cave");
        GameObject feet = new GameObject("Feet");
        feet.transform.position = new Vector3(0, -0.5f, 0);
        feet.AddComponent<BoxCollider2D>().isTrigger = true;
        GroundCheck check = feet.AddComponent<GroundCheck>();
        // The trigger at y -0.5 overlaps the Cave's platform, and grounding follows the enter and
        // stay messages sent each step.
        Run("wait 3");
        Assert.True(check.isGrounded);
        feet.transform.position = new Vector3(0, 5, 0);
        Run("wait 2");
        Assert.False(check.isGrounded);
    }

    [Fact]
    public void FadeOutLosesAlphaEachWaitThenDisablesItself()
    {
        Load("Cave");
        GameObject fade = GameObject.Find("Fade");
        Assert.Equal(0.99f, fade.GetComponent<Image>().color.a, 0.001f);
        Run("wait 50");
        // Alpha drops 0.01 a wait, so 50 waits take 0.99 to 0.49; within 60 more it runs out and
        // the object turns itself off.
        Assert.Equal(0.49f, fade.GetComponent<Image>().color.a, 0.001f);
        Run("wait 60");
        Assert.False(fade.activeSelf);
    }

    [Fact]
    public void BlinkMakesOneWhiteCopyWhoseAlphaSwings()
    {
        Load("Cave");
        SpriteRenderer copy = GameObject.Find("Hoplia Coeruleas(Clone)").GetComponent<SpriteRenderer>();
        Assert.Equal(Shader.Find("GUI/Text Shader"), copy.material.shader);
        Assert.NotEqual(copy.material.shader, GameObject.Find("Hoplia Coeruleas").GetComponent<SpriteRenderer>().material.shader);
        // The copy uses GUI/Text Shader, unlike the original, and sits at z -0.01.
        Assert.Equal(-0.01f, copy.transform.position.z, 0.0001f);
        var alphas = Enumerable.Range(0, 80).Select(i => { Run("wait 1"); return copy.color.a; }).ToList();
        Assert.InRange(alphas.Max(), 0.33f, 0.35f);
        // Eighty steps sample at least one full swing, from about 0 to about 0.34.
        Assert.InRange(alphas.Min(), -0.011f, 0.011f);
        Assert.Equal(2, Object.FindObjectsOfType<Blink>().Length);
    }

    [Fact]
    public void SpriteTranslatorShowsSpriteOfLanguage()
    {
        Load("Cave");
        Assert.Equal("Sign FR", GameObject.Find("Sign").GetComponent<SpriteRenderer>().sprite.name);
        Settings.language = Settings.Language.English;
        Load("Cave");
        // Each load picks the sprite named for the current language.
        Assert.Equal("Sign EN", GameObject.Find("Sign").GetComponent<SpriteRenderer>().sprite.name);
    }
}

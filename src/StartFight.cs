/*
 * Starts a fight when the player stands in this trigger and holds validate: it plays a fight-start
 * animation over the camera, hands its foes to FightManager, then changes scene through
 * SceneChanger. The foes are looked up in FoeManager by name, so the list holds the shared
 * instances kept there.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class StartFight : MonoBehaviour
{
    private List<Foe> foes = new List<Foe>();
    public List<string> foesNames;
    private bool isLoadingFight = false;

    private void Start() {
        foreach(string foeName in foesNames) {
            // An unknown name throws KeyNotFoundException.
            foes.Add(FoeManager.foes[foeName]);
        }
    }
    private void Update()
    {
        
    }

    public void LoadFightScene() {
        StartCoroutine("LoadFightSceneCoroutine");
    }

    private IEnumerator LoadFightSceneCoroutine() {
        // Yielding an IEnumerator runs it as a nested coroutine and waits for it to end.
        yield return DisplayStartFightAnimation();
        FightManager.foes = foes;
        SceneChanger.Fight();
    }

    private IEnumerator DisplayStartFightAnimation() {
    // animation of Fight start

    GameObject animationPrefabFightInterface = Resources.Load<GameObject>("Sprites/Animations/Utils/fight start/fight start animation_0");  // name of the animation
    Vector3 animationInstantiationPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -5f);
    GameObject animationFightStart = GameObject.Instantiate(animationPrefabFightInterface, animationInstantiationPos, Quaternion.identity);
    // Camera half-height times 16/9, halved: size 1.2 gives 1.2*16/9/2, about 1.07, used on every
    // axis.
    float expectedWidth = (Camera.main.orthographicSize*16/9)/2;
    animationFightStart.transform.localScale = new Vector3(expectedWidth, expectedWidth, expectedWidth);
    // Length of the state the new Animator is in right after spawning, used as the wait.
    float animationDuration = animationFightStart.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;

    yield return new WaitForSeconds(animationDuration);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Movements>() != null)
        {
            if (Input.GetKey(Controls.validate) && !isLoadingFight)
            {
                // Stay fires every physics step while the key is held; the flag keeps a second
                // coroutine from starting.
                isLoadingFight = true;
                LoadFightScene();
            }
        }
    }

}

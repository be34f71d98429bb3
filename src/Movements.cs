/*
 * Moves the player in one of two modes chosen per scene: side-scrolling with gravity, jumps and
 * ladder climbing, or top-down walking with gravity off. Input is read in FixedUpdate and turned
 * into Rigidbody velocity, while the Animator flags isWalking, isJumping, isClimbing, isBack and
 * isFront pick the clip. Static fields carry state between scenes: a spawn name or position set
 * before loading is applied once in Start and cleared, canMove is a global freeze switch the menu
 * uses, and currentInstance lets the static helpers reach the live player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Movements : MonoBehaviour
{
    float walkSpeed = 2f;
    float jumpForce = 4f;

    Rigidbody2D rb;
    bool isGrounded;

    Animator animator;
    SpriteRenderer spriteRenderer;
    bool isClimbing = false;

    float ladderXPosition;
    /// <summary>
    /// While false, FixedUpdate zeroes velocity instead of reading input.
    /// </summary>
    public static bool canMove = true;
    /// <summary>
    /// Static, so a scene loaded while touching a ladder starts the player already climbing.
    /// </summary>
    private static bool canClimb = false;
    /// <summary>
    /// Set in Start; the static direction helpers read this instance's animator and sprite.
    /// </summary>
    private static Movements currentInstance;

    /// <summary>
    /// Side clips are stored as RIGHT and turned into LEFT by the sprite flip. Any clip playing
    /// when GetCurrentDirection runs must be a key here.
    /// </summary>
    static Dictionary<string, Direction> animationNameToDirection = new Dictionary<string, Direction> {
        
        {"idle side", Direction.RIGHT},
        {"side walk", Direction.RIGHT},
        
        {"idle front", Direction.DOWN},
        {"front walk", Direction.DOWN},
        
        {"idle back", Direction.UP},
        {"back walk", Direction.UP},
    };

    #region enums

    public enum Direction { RIGHT, LEFT, DOWN, UP };
    #endregion

    #region starting positions
    /// <summary>
    /// Name of a scene object to spawn at; empty means none.
    /// </summary>
    public static string startingSpawn = "";
    /// <summary>
    /// Exact spawn position, set by SaveManager.Load; Vector3.zero means none.
    /// </summary>
    public static Vector3 startingPos = Vector3.zero;
    public static Direction startingDirection;
    #endregion


    // start & update

    public bool isTopDownView;
    /// <summary>
    /// canMove is static, so without this a value left false in the previous scene would keep the
    /// new player frozen.
    /// </summary>
    void Awake() {
        canMove = true;
    }
    void Start()
    {

        Movements.currentInstance = this;

        this.animator = GetComponent<Animator>();
        this.rb = GetComponent<Rigidbody2D>();
        this.spriteRenderer = GetComponent<SpriteRenderer>();

        // The spawn point keeps the player's own z, and the name is cleared so later Starts do not
        // move the player again.
        if (startingSpawn != "")
        {
            Vector3 spawnPosition = GameObject.Find(startingSpawn).transform.position;
            this.transform.position = new Vector3(spawnPosition.x, spawnPosition.y, this.transform.position.z);
            setDirection(startingDirection);
            startingSpawn = "";
        }
        // Runs after the spawn block, so a position wins if both are set; unlike the spawn, it
        // also replaces z.
        if (startingPos != Vector3.zero)
        {
            this.transform.position = startingPos;
            setDirection(startingDirection);
            startingPos = Vector3.zero;
        }
        if (isTopDownView) this.rb.gravityScale = 0;
        // Resumes climbing if the ladder flag survived from the previous scene.
        if (canClimb) StartClimbing();
    }

    void FixedUpdate()
    {
        this.isGrounded = IsGrounded();
        if (!canMove) StopMoving();
        else Move();
    }

    // UTILS 
    private void StopMoving() {
        this.rb.velocity = Vector2.zero;
        this.animator.SetBool("isWalking", false);
    }
    public static void setCanClimb(bool _canClimb) {
        Movements.canClimb = _canClimb;
    }
    
    public static Movements.Direction GetCurrentDirection() {
        // Reads the first clip playing on layer 0; throws if none is playing or its name is not in
        // the table.
        string animationName = Movements.currentInstance.animator.GetCurrentAnimatorClipInfo(0)[0].clip.name;
        Movements.Direction direction = Movements.animationNameToDirection[animationName];
        if(direction == Direction.RIGHT && Movements.currentInstance.spriteRenderer.flipX) direction = Direction.LEFT;
        return direction;
    }
    /// <summary>
    /// LEFT and RIGHT only flip the sprite and DOWN and UP only set the front and back flags, so
    /// the other axis keeps its previous state.
    /// </summary>
    public static void setDirection(Direction direction) {
        Animator animator = Movements.currentInstance.animator;
        SpriteRenderer spriteRenderer = Movements.currentInstance.spriteRenderer;
        switch(direction) {
            case Direction.DOWN:
                animator.SetBool("isBack", false);
                animator.SetBool("isFront", true);
                break;
            case Direction.LEFT: 
                spriteRenderer.flipX = true;
                break;
            case Direction.RIGHT:                
                spriteRenderer.flipX = false;
                break;
            case Direction.UP:
                animator.SetBool("isBack", true);
                animator.SetBool("isFront", false);
                break;
        }
    }

    // MOVEMENTS 
    bool IsGrounded()
    {
        float collisionRadius = 0.05f;
        Vector2 feetPos = new Vector2(this.transform.position.x, this.transform.position.y - 0.32f);
        LayerMask collisionLayerMask = LayerMask.GetMask("Platform");

        // Grounded when any Platform collider overlaps a circle of radius 0.05 centred 0.32 below
        // the transform.
        return Physics2D.OverlapCircle(feetPos, collisionRadius, collisionLayerMask) != null ;
    }
    void Climb()
    {
        // Can climb: start climbing or keep climbing
        if (canClimb)
        {
            // Climbing starts only on an up or down press while on a ladder; leaving the ladder
            // ends it even mid-climb.
            if (!isClimbing && (Input.GetKey(Controls.up) || Input.GetKey(Controls.down))) this.StartClimbing();
            else if (isClimbing) this.ClimbMovements();
        }
        else if (isClimbing) this.StopClimbing();
    }
    void StartClimbing()
    {
        // Gravity is off and velocity cleared so the body hangs still; ClimbMovements then moves
        // the transform directly.
        this.rb.gravityScale = 0;
        this.rb.velocity = Vector2.zero;

        this.isClimbing = true;
        this.animator.SetBool("isClimbing", true);
        this.animator.SetBool("isBack", true);
        this.animator.SetBool("isFront", false);

        // Snaps onto the ladder x recorded by the trigger; a stored x of 0 is treated as no ladder
        // position.
        if (ladderXPosition != 0)
        {
            this.transform.position = new Vector3(ladderXPosition, this.transform.position.y, this.transform.position.z);
        }
    }
    void StopClimbing()
    {
        // Restores gravity scale to 1, not to whatever it was before climbing.
        this.rb.gravityScale = 1;

        this.isClimbing = false;
        this.animator.SetBool("isClimbing", false);
        this.animator.SetBool("isBack", false);
        this.animator.SetBool("isFront", false);

    }
    void ClimbMovements()
    {
        
        // Moves 0.03 units per physics step by position, not velocity; up wins if both keys are
        // held.
        if (Input.GetKey(Controls.up))
        {
            this.animator.SetBool("isWalking", true);
            this.transform.position = new Vector2(this.transform.position.x, this.transform.position.y + 0.03f);
        }
        else if (Input.GetKey(Controls.down))
        {
            this.animator.SetBool("isWalking", true);
            this.transform.position = new Vector2(this.transform.position.x, this.transform.position.y - 0.03f);
        }
        else this.animator.SetBool("isWalking", false);
    }
    void Move()
    {
        if(this.isTopDownView) {
            this.TopDownViewMovements();
        }
        else this.SideScrollingMovements();
    }
    void TopDownViewMovements() {
        bool inMovement = false;
        // Velocity is cleared each step, so the player stops at once when keys are released.
        this.rb.velocity = Vector3.zero;

        // horizontal movements
        if (Input.GetKey(Controls.right) || Input.GetKey(Controls.left))
        {
            // Horizontal input wins: vertical keys are read only when neither side key is held, so
            // there is no diagonal walking.
            this.HorizontalMove(Input.GetKey(Controls.right));
            inMovement = true;
        }
        else if (this.isTopDownView)
        {
            // vertical movements
            if (Input.GetKey(Controls.up) || Input.GetKey(Controls.down))
            {
                this.VerticalMove(Input.GetKey(Controls.up));
                inMovement = true;
            }
        }
        // no movements
        if (!inMovement) Idle();
    }
    void SideScrollingMovements() {
        bool inMovement = false;
        //left & right movements
        if (Input.GetKey(Controls.right) || Input.GetKey(Controls.left))
        {
            this.HorizontalMove(Input.GetKey(Controls.right));
            inMovement = true;
        }
        // Uses this step's overlap test, and sets vertical speed to jumpForce rather than adding a
        // force.
        if (Input.GetKey(Controls.jump) && isGrounded)
        {
            this.Jump();
            inMovement = true;
        }
        // Airborne counts as moving, so Idle does not zero the fall or jump velocity.
        if (!isGrounded)
        {
            this.JumpingAnimation();
            inMovement = true;
        }
        else animator.SetBool("isJumping", false);

        // Climbing is checked on every step, grounded or not.
        this.Climb();

        // Idle zeroes both axes; it runs only when grounded and no key moved the player, so a
        // standing player does not slide.
        if (!inMovement) this.Idle();
    }
    void VerticalMove(bool isUp)
    {
        this.animator.SetBool("isWalking", true);
        if (isUp)
        {
            this.animator.SetBool("isBack", true);
            this.animator.SetBool("isFront", false);
            this.rb.velocity = new Vector3(rb.velocity.x, walkSpeed, 0);
        }
        else
        {
            this.animator.SetBool("isBack", false);
            this.animator.SetBool("isFront", true);
            this.rb.velocity = new Vector3(rb.velocity.x, -walkSpeed, 0);
        }
    }

    void HorizontalMove(bool isRight)
    {
        this.animator.SetBool("isWalking", true);
        this.animator.SetBool("isBack", false);
        this.animator.SetBool("isFront", false);
        if (isRight)
        {
            this.rb.velocity = new Vector3(walkSpeed, this.rb.velocity.y, 0);
        }
        else
        {
            this.rb.velocity = new Vector3(-walkSpeed, this.rb.velocity.y, 0);
        }
        // Left is drawn by mirroring the right-facing clips.
        this.spriteRenderer.flipX = !isRight;
    }

    void Jump()
    {
        this.rb.velocity = new Vector3(this.rb.velocity.x, jumpForce, 0);
    }

    void JumpingAnimation()
    {
        animator.SetBool("isWalking", false);
        animator.SetBool("isJumping", true);
        // At a vertical speed of exactly 0 both lines run and the flag ends false.
        if (this.rb.velocity.y >= 0) animator.SetBool("isMovingUp", true);
        if (this.rb.velocity.y <= 0) animator.SetBool("isMovingUp", false);
    }

    void Idle()
    {
        this.rb.velocity = new Vector3(0, 0, 0);
        this.animator.SetBool("isWalking", false);   
    }


    //triggers ! 

    void OnTriggerEnter2D(Collider2D collision)
    {
        GameObject collidedGameObject = collision.gameObject;
        if (collidedGameObject.GetComponent<Ladder>() != null)
        {
            // Remembers the ladder's x so StartClimbing can centre the player on it.
            canClimb = true;
            ladderXPosition = collidedGameObject.transform.position.x;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any ladder trigger clears the flag, and Climb then stops climbing on the next
        // step.
        if (collision.gameObject.GetComponent<Ladder>() != null) canClimb = false;
    }
}

/*
 * Reports whether this trigger touched a Platform-layer collider during the last physics step.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public bool isGrounded = false;
    bool exited = false;
    bool stayed = false;

    void FixedUpdate()
    {
        isGrounded = false;

        if(exited)
        {
            if(!stayed) isGrounded = false;
            exited = false;
        }

        if(stayed)
        {
            isGrounded = true;
            stayed = false;
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // Each stay callback overwrites the flag, and FixedUpdate runs before that step's trigger
        // callbacks, so isGrounded lags contacts by one step.
        stayed = collision != null && collision.gameObject.layer == LayerMask.NameToLayer("Platform");
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        exited = true;
    }

}

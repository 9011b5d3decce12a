/*
 * Drives the "Correndo" animator bool and mirrors the sprite by negating localScale.x. Holding
 * either arrow sets the bool, and releasing either one clears it. If the other arrow is still
 * held, the next frame sets it again. facingRight records the current flip, so the scale is
 * negated only when the held arrow points the other way.
 */
using UnityEngine;

public class PlayerAnimController : MonoBehaviour
{
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
    }

    private bool facingRight = true;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            animator.SetBool("Correndo", true);
            if (facingRight)
            {
                Vector3 currentScale = transform.localScale;
                currentScale.x *= -1;
                transform.localScale = currentScale;
                facingRight = !facingRight;
            }
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            animator.SetBool("Correndo", true);
            if(facingRight == false)
            {
                Vector3 currentScale = transform.localScale;
                currentScale.x *= -1;
                transform.localScale = currentScale;
                facingRight = !facingRight;
            }
        }

        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            animator.SetBool("Correndo", false);
        }
    }
}

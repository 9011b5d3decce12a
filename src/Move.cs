/*
 * Each frame sets horizontal velocity from the arrow keys to -speed, 0 or +speed, keeping the
 * vertical part; both keys held cancel out.
 */
using UnityEngine;

public class Move : Physics2DObject
{
    [Header("Movimento")]
    public float speed = 5f;

    private void Update()
    {
        float direction = 0f;

        if (Input.GetKey(KeyCode.LeftArrow)) direction -= 1f;
        if (Input.GetKey(KeyCode.RightArrow)) direction += 1f;

        rigidbody2D.velocity = new Vector2(direction * speed, rigidbody2D.velocity.y);
    }
}

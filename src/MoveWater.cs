/*
 * Toggles the sprite's horizontal mirroring every half second and its vertical mirroring every
 * second, cycling through its four orientations every two seconds.
 */
using UnityEngine;

public class MoveWater : MonoBehaviour
{
    private SpriteRenderer thisRenderer;

    void Start()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
        InvokeRepeating("FlipX", 0.5f, 0.5f);
        InvokeRepeating("FlipY", 1f, 1f);
    }

    void FlipX()
    {
        thisRenderer.flipX = !thisRenderer.flipX;
    }

    void FlipY()
    {
        thisRenderer.flipY = !thisRenderer.flipY;
    }
}

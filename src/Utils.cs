/*
 * Small shared helpers for direction angles, gizmo arrows and collider setup.
 */
using UnityEngine;

public static class Utils
{
    public static float Angle(Vector2 direction)
    {
        // This gives degrees counterclockwise from +x, with atan2 keeping the quadrant: (0, 1)
        // gives 90 and (-1, 0) gives 180.
        return Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
    }

    public static void DrawShootArrowGizmo(Vector3 position, Vector2 direction, float rotation, float scale = 1)
    {
        Vector3 arrow = Quaternion.Euler(0f, 0f, rotation) * direction * scale;
        Vector3 end = position + arrow;

        Gizmos.DrawLine(position, end);
        // Each head stroke is a quarter of the shaft, turned 150 degrees back from it on either
        // side.
        Gizmos.DrawLine(end, end + Quaternion.Euler(0f, 0f, 150f) * arrow * .25f);
        Gizmos.DrawLine(end, end + Quaternion.Euler(0f, 0f, -150f) * arrow * .25f);
    }

    public static void Collider2DDialogWindow(GameObject gameObject, bool isTrigger)
    {
        if (gameObject.GetComponent<Collider2D>() == null)
        {
            gameObject.AddComponent<BoxCollider2D>().isTrigger = isTrigger;
        }
    }
}

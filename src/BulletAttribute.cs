using UnityEngine;

/// Use this attribute on bullets to show the player that owns it
[AddComponentMenu("Playground/Attributes/Bullet")]
public class BulletAttribute : MonoBehaviour
{
    /// <summary>
    /// Set by PlayerShotSpawner when the bullet is created, so it is hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public int playerId;

    /// <summary>
    /// Reset runs when the component is added in the editor, prompting for a 2D collider.
    /// </summary>
    void Reset()
    {
        Utils.Collider2DDialogWindow(gameObject, true);
    }
}

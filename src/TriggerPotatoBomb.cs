using UnityEngine;
using System.Collections;

/// <summary>
/// After timeToSpawn seconds, calls UltmateOnly on the ObjectShooter attached to this object and
/// then disables a SpriteRenderer. GetComponentInParent searches this object before its parents.
/// </summary>
public class TriggerPotatoBomb : MonoBehaviour
{
    private ObjectShooter objectShooter;
    private SpriteRenderer parent;
    public float timeToSpawn;
    void Start()
    {
        objectShooter = gameObject.GetComponent<ObjectShooter>();
        StartCoroutine(ExplodeInPotatos());

        // Assigned after StartCoroutine. The coroutine yields at its wait before this line runs,
        // so the reference is set before the renderer is disabled.
        parent = gameObject.GetComponentInParent<SpriteRenderer>();
    }

    IEnumerator ExplodeInPotatos()
    {
        yield return new WaitForSeconds(timeToSpawn);
        objectShooter.UltmateOnly();
        parent.enabled = false;
    }

}

using UnityEngine;
using System.Collections;

/// <summary>
/// After timeToSpawn calls UltmateOnly on the ObjectShooter beside it and hides the nearest
/// SpriteRenderer found from this object upward.
/// </summary>
public class TriggerPotatoBomb : MonoBehaviour
{
    private ObjectShooter reference;
    private SpriteRenderer parent;
    public float timeToSpawn;
    void Start()
    {
        reference = gameObject.GetComponent<ObjectShooter>();
        StartCoroutine(ExplodeInPotatos());

        parent = gameObject.GetComponentInParent<SpriteRenderer>();
    }

    IEnumerator ExplodeInPotatos()
    {
        yield return new WaitForSeconds(timeToSpawn);
        reference.UltmateOnly();
        parent.enabled = false;
    }

}

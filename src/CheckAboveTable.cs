using UnityEngine;

public class CheckAboveTable : MonoBehaviour
{
    private GaivotaHorizontal parent;

    // Start is called before the first frame update
    private void Start()
    {
        // Searches this object first, then its ancestors, for GaivotaHorizontal.
        parent = gameObject.GetComponentInParent<GaivotaHorizontal>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Fires on each entry into an AboveTable trigger, so one gull can drop several poops.
        if (other.tag == "AboveTable") parent.SpawnPoop();
    }
}

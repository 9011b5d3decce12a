/*
 * Passes Coco- and Gaivota-tagged hits on to the GuardaSol on parent. Each hit lowers
 * vidaDoGuardaSol by one, then calls TomandoHitGuardaSol and CheckVidaGuardaSol in that order.
 */
using System.Collections;
using UnityEngine;

public class GuardaSolCollision : MonoBehaviour
{
    public GameObject parent;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coco")
        {
            // The decrement comes before CheckVidaGuardaSol, so the check sees the lowered value.
            parent.GetComponent<GuardaSol>().vidaDoGuardaSol--;
            parent.GetComponent<GuardaSol>().TomandoHitGuardaSol();
            parent.GetComponent<GuardaSol>().CheckVidaGuardaSol();
        }

        if (other.tag == "Gaivota")
        {
            parent.GetComponent<GuardaSol>().vidaDoGuardaSol--;
            parent.GetComponent<GuardaSol>().TomandoHitGuardaSol();
            parent.GetComponent<GuardaSol>().CheckVidaGuardaSol();
        }
    }

    public IEnumerator DestroyOther(GameObject other)
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(other);
    }
}

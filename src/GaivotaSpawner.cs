/*
 * Spawns gulls or a power-up at its own position on a self-rescheduling timer. Start waits
 * spawnDelay, then each DelayedSpawn picks one prefab, sizes it, pushes it with an impulse and
 * schedules the next call with a slightly shorter delay. The first set flag among lateral,
 * kamikaze, split and power-up decides the prefab. With none set, the sign of
 * rotateObject.rotationToGo chooses between the angled and straight gulls. isSpawnStoped ends the
 * chain at the next call.
 */
using UnityEngine;

public class GaivotaSpawner : MonoBehaviour
{

    [Header("Object creation")]
    public GameObject gaivota45;
    public GameObject gaivota90;
    public GameObject gaivotaDefeca;
    public GameObject gaivotaSplit;
    public GameObject gaivotaKamikaze;
    public GameObject powerUP;

    [Header("Other options")]
    public bool spawnerLateral;
    public bool spawnerKamikaze;
    public bool spawnerSplit;
    public bool spawnerPowerUP;

    [Header("Spawn options")]
    public bool isSpawnStoped;
    public RotateObject rotateObject;
    public float shootSpeed = 3;
    public float spawnDelay = 3;
    public float spawnDropSpeed = 0.1f;

    [Header("Rotation options")]
    public Vector2 shootDirection = new Vector2(1, 1);
    public bool relativeToRotation = true;

    [Header("Scale options")]
    public float gaivota45x = 1;
    public float gaivota45y = 1;
    public float gaivota90x = 1;
    public float gaivota90y = 1;
    public float gaivotaLateralx = 1;
    public float gaivotaLateraly = 1;
    public float gaivotaSplitx = 1;
    public float gaivotaSplity = 1;
    public float gaivotaKamikazex = 1;
    public float gaivotaKamikazey = 1;


    private void Start()
    {
        Invoke("DelayedSpawn", spawnDelay);
    }

    public void DelayedSpawn()
    {
        if (!isSpawnStoped)
        {
            // With relativeToRotation the default (1, 1) is turned by the spawner's z angle, so 90
            // degrees gives (-1, 1). The vector isn't normalised, so (1, 1) at shootSpeed 3 gives
            // an impulse of (3, 3), about 4.24 long.
            var direction = relativeToRotation ? (Vector2)(Quaternion.Euler(0, 0, transform.eulerAngles.z) * shootDirection) : shootDirection;

            if (spawnerLateral)
            {
                // The lateral mode spawns the gaivotaDefeca prefab but sizes it with the lateral
                // scale fields.
                var newGameObject = Instantiate(gaivotaDefeca);
                newGameObject.transform.localScale = new Vector3(gaivotaLateralx, gaivotaLateraly, 1);
                newGameObject.transform.position = transform.position;

                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                // Prefabs without a Rigidbody2D still spawn, just without the push.
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }
            }
            else if (spawnerKamikaze)
            {
                var newGameObject = Instantiate(gaivotaKamikaze);
                newGameObject.transform.localScale = new Vector3(gaivotaKamikazex, gaivotaKamikazey, 1);
                newGameObject.transform.position = transform.position;

                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }
            }
            else if (spawnerSplit)
            {
                var newGameObject = Instantiate(gaivotaSplit);
                newGameObject.transform.localScale = new Vector3(gaivotaSplitx, gaivotaSplity, 1);
                newGameObject.transform.position = transform.position;

                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }
            }
            else if (spawnerPowerUP)
            {
                var newGameObject = Instantiate(powerUP);
                newGameObject.transform.localScale = Vector3.one;
                newGameObject.transform.position = transform.position;

                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }

                // A power-up spawns once: the next scheduled call finds the flag set and stops the
                // chain.
                isSpawnStoped = true;
            }

            else if (rotateObject.rotationToGo > 1)
            {
                // Reached only when no mode flag is set. A rotationToGo above 1 picks the angled
                // gull mirrored with flipX, and below -1 the same prefab unmirrored.
                var newGameObject = Instantiate(gaivota45);
                newGameObject.transform.localScale = new Vector3(gaivota45x, gaivota45y, 1);
                newGameObject.transform.position = transform.position;
                newGameObject.GetComponent<SpriteRenderer>().flipX = true;



                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }
            }
            else if (rotateObject.rotationToGo < -1)
            {
                var newGameObject = Instantiate(gaivota45);
                newGameObject.transform.localScale = new Vector3(gaivota45x, gaivota45y, 1);
                newGameObject.transform.position = transform.position;

                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }
            }
            else
            {
                // A rotationToGo from -1 to 1 inclusive falls through to the straight gull.
                var newGameObject = Instantiate(gaivota90);
                newGameObject.transform.localScale = new Vector3(gaivota90x, gaivota90y, 1);
                newGameObject.transform.position = transform.position;

                Rigidbody2D rb = newGameObject.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    rb.AddForce(direction * shootSpeed, ForceMode2D.Impulse);
                }
            }
            // The delay shrinks by spawnDropSpeed per spawn, so 3 with 0.1 reaches about 1 after
            // 20 spawns. A step can land just under 1 (1.05 gives 0.95), which is used once and
            // then raised back to 1.
            if (spawnDelay <= 1)
            {
                spawnDelay = 1;
            }
            else
            {
                spawnDelay = spawnDelay - spawnDropSpeed;
            }
            Invoke("DelayedSpawn", spawnDelay);
        }
        else
        {
            isSpawnStoped = true;
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (enabled)
        {
            var rot = relativeToRotation ? transform.rotation.eulerAngles.z : 0;

            // The angle is passed separately from the unrotated shootDirection and is 0 when
            // relativeToRotation is off, matching how DelayedSpawn builds the direction.
            Utils.DrawShootArrowGizmo(transform.position, shootDirection, rot);
        }
    }

}

using UnityEngine;

public class CloudsScript : MonoBehaviour
{
    private float maxX = 15;
    private float maxY;
    private float currentX = -12;
    private float speed = 1;

    // Start is called before the first frame update
    private void Start()
    {
        // Integer overload with an exclusive maximum: start x is a whole number from -13 to 4.
        currentX = Random.Range(-13, 5);
        speed = Random.Range(.5f, 2);
        maxY = Random.Range(1.3f, 4.3f);
    }

    // Update is called once per frame
    private void Update()
    {
        currentX += speed * Time.deltaTime;
        transform.SetPositionAndRotation(new Vector3(currentX, transform.position.y, transform.position.z),
            Quaternion.identity);

        // Past x = 15 the cloud jumps back to -13, so it loops forever.
        if (currentX >= maxX) currentX = -13;
    }
}

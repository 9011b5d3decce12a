using TMPro;
using UnityEngine;

/// <summary>
/// Shows the player's umbrella count from Interaction every frame.
/// </summary>
public class UpdateMesasText : MonoBehaviour
{
    [Header("GameController")]
    public GameObject playerObject;
    // Start is called before the first frame update
    void Start()
    {
        if (playerObject == null)
        {
            playerObject = GameObject.FindGameObjectWithTag("Player");
        }
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<TextMeshProUGUI>().text = playerObject.GetComponent<Interaction>().numeroDeGuardaSois.ToString("f0");
    }
}

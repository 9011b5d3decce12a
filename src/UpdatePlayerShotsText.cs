/*
 * Every frame, writes playerParent's Interaction.numberOfPotatos into this object's
 * TextMeshProUGUI. playerParent is the "Player"-tagged object when left unset.
 */
using TMPro;
using UnityEngine;

public class UpdatePlayerShotsText : MonoBehaviour
{
    [Header("GameController")]

    public GameObject playerParent;
    void Start()
    {
        if (playerParent == null)
        {
            playerParent = GameObject.FindGameObjectWithTag("Player");
        }
    }

    void Update()
    {

        gameObject.GetComponent<TextMeshProUGUI>().text = playerParent.GetComponent<Interaction>().numberOfPotatos.ToString();

    }
}

/*
 * Shows a dialogue balloon that follows a target. Setup sets text and colours, takes the target
 * (the parent when none is given) and the current local position as offset, so Update needs Setup
 * first. Each frame Update keeps the balloon at target plus offset, and it destroys itself after
 * timeToDisappear seconds or, in button mode, when that key goes down.
 */
using TMPro;
using UnityEngine;

public class BalloonScript : MonoBehaviour
{
    [Header("Balao")]
    public SpriteRenderer background;
    public TextMeshProUGUI dialogueText;

    private Transform targetObject;
    private Vector3 offset;
    private bool usingButton;
    private KeyCode button;

    public void Setup(string dialogueString, bool usingButton, KeyCode button, float timeToDisappear, Color backgroundC, Color textC, Transform targetObj)
    {
        dialogueText.text = dialogueString;
        dialogueText.color = textC;
        background.color = backgroundC;

        targetObject = targetObj != null ? targetObj : transform.parent;
        offset = transform.localPosition;

        this.usingButton = usingButton;
        this.button = button;

        if (!usingButton)
        {
            Invoke("DestroyMe", timeToDisappear);
        }
    }

    private void Update()
    {
        transform.position = targetObject.position + offset;

        if (usingButton && Input.GetKeyDown(button))
        {
            DestroyMe();
        }
    }

    private void DestroyMe()
    {
        Destroy(gameObject);
    }
}

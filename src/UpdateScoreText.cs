using TMPro;
using UnityEngine;

/// <summary>
/// Shows this level's score and plays a bump animation when it changes.
/// </summary>
public class UpdateScoreText : MonoBehaviour
{
    [Header("GameController")]

    public GameObject myGameController;


    private int score;
    private int shownScore;


    // Start is called before the first frame update
    void Start()
    {
        if (myGameController == null)
        {
            myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        }

         // shownScore starts at 0, so a starting score other than zero plays the animation on
         // the first frame.
         score = myGameController.GetComponent<MyGameController>().score;
    }

    // Update is called once per frame
    void Update()
    {
        
        gameObject.GetComponent<TextMeshProUGUI>().text = myGameController.GetComponent<MyGameController>().score.ToString();

        score = myGameController.GetComponent<MyGameController>().score;

        if (score != shownScore)
        {
            gameObject.GetComponent<Animator>().Play("ScoreTextAnimation");
            shownScore = score;
        }
    }
}

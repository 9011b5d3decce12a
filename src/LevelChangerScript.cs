/*
 * Watches the game controller's win and lose flags each frame. A win starts the fade-out
 * animation, and a loss returns to the main menu after three seconds.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelChangerScript : MonoBehaviour
{
    [Header("Animation")]
   public Animator animator;

    [Header("Level")] 
    public string levelToLoad;

    [Header("Controller")]
    public GameObject myGameController;
    void Start()
    {
        if (myGameController == null)
        {
            myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        }
    }


    void Update()
    {
        // The win check returns early, so it takes precedence over game over in the same frame.
        if(myGameController.GetComponent<MyGameController>().isGameWon == true)
        {
            FadeToLevel();
            return;
        }

        if (myGameController.GetComponent<MyGameController>().isGameOver == true)
        {
            StartCoroutine(loadMainMenu());
        }

    }
    public void FadeToLevel()
    {
        animator.SetTrigger("FadeOut");
    }

    public void OnFadeComplete()
    {
        // Loads the scene named in levelToLoad; nothing in this class calls it.
        SceneManager.LoadScene(levelToLoad);
    }


    IEnumerator loadMainMenu()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("MainMenu");
    }

}

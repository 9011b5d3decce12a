using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsScript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        StartCoroutine(LoadMenu());
    }

    private IEnumerator LoadMenu()
    {
        // Waits 26 seconds of scaled time, so Time.timeScale stretches or shortens it.
        yield return new WaitForSeconds(26);
        SceneManager.LoadScene("MainMenu");
    }
}

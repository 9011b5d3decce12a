/*
 * Waits 36 seconds after starting, then loads the Tutorial scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLevelIntro : MonoBehaviour
{
    private void Start()
    {
        Invoke("LoadLevel", 36);
    }
    
    private void LoadLevel()
    {
        SceneManager.LoadScene("Tutorial");
    }
}

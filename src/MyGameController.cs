/*
 * Runs one level. It counts a timer down, stops every spawner tagged "Spawner" when the timer
 * reaches zero, and declares a win once all spawners are stopped, no object tagged "Gaivota" is
 * left and numeroDeMesas is still positive. Escape, or numeroDeMesas dropping to zero outside the
 * tutorial, starts game over instead. In tutorial mode the timer and the win check wait until
 * controllerRef.tutorialEnded is true. Score is kept in the per-level score field and in the
 * static persistentScore, which is zeroed only on game over. progressToUlt fills toward 1 here and
 * is read and reset by other components.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using TMPro;
using UnityEngine.UI;
using System.Threading;
using System;


public class MyGameController : MonoBehaviour
{
    [Header("Score")]
    public int score;
    /// <summary>
    /// Static, so it outlives this component and is changed directly by other classes such as
    /// ScoreOnKill.
    /// </summary>
    public static int persistentScore;
    public TextMeshProUGUI persistentScoreText;

    [Header("Tutorial")]
    public bool isTutorial;

    [Header("Timer")]
    public float tempoDeFase = 25f;

    [Header("Game Components")]
    public int numeroDeMesas;
    public GameObject[] sessionSpawners;
    public int scorePorMesas = 100;

    /// <summary>
    /// Recounted on every CheckGameState call and reset to 0 at the end of it, so stopped spawners
    /// are never counted twice across frames.
    /// </summary>
    private int spawnersParados;

    [Header("Sobre Gaivotas")]
    public int chanceToSpawnGaivotaCoco = 10;

    [Header("Game Won")]
    public bool isGameWon;

    [Header("Game Over")]

    public bool isGameOver;
    public GameObject gameOverPanel;
    public TextMeshProUGUI gameOverScoreText;

    [Header("Ultimate")]
    public bool isUltActivatedThisLevel;
    public float progressToUlt;
    public float ultPointsPerSecond;
    private bool ultStop = false;

    [Header("EndGameScoreScreen")]
    public TextMeshProUGUI endScoreText;
    public TextMeshProUGUI gsEndScore;
    public TextMeshProUGUI FinalScore;
    public GameObject endScoreScreen;


    public TextMeshProUGUI textoDoTimer;


    [Header("Tutorial")]
    public TutorialController controllerRef;

    GameObject[] gaivotasNaFase;

    /// <summary>
    /// Set once a win coroutine has started or game over has begun, so GameWon is not restarted on
    /// every later frame.
    /// </summary>
    private bool stopChecker;
    [Header("Som")]
    public AudioSource mainAudioSource;
    public AudioClip[] personagemFelizEndGame;
    public AudioClip[] personagemTristeEndGame;
    // Start is called before the first frame update
    void Start()
    {

        // Replaces any Inspector value, and every object found must carry a GaivotaSpawner,
        // because CheckGameState and StopSpawnsOnTime read that component from each entry.
        sessionSpawners = GameObject.FindGameObjectsWithTag("Spawner");

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartGameOver();
        }



        // Start the timer for the game or the tutorial, depending of which type of game it is.
        if (!stopChecker)
        {
            CheckGameState();
        }


        // "f0" on an int just prints the whole number, so 1250 shows as "SCORE 1250".
        persistentScoreText.text = "SCORE " + persistentScore.ToString("f0");


        if (isUltActivatedThisLevel)
        {
            UltProgress();
        }



        /// Timer
        if (isTutorial)
        {
            if (controllerRef.tutorialEnded)
            {
                // Once the time reaches or passes zero it is clamped to 0 and the spawners are
                // stopped again on each later frame. With the default of 25, the timer takes about
                // 25 seconds to reach zero, whatever the frame rate.
                if (tempoDeFase <= 0f)
                {



                    textoDoTimer.text = tempoDeFase.ToString("n0");

                    tempoDeFase = 0f;

                    StopSpawnsOnTime();
                }
                else
                {
                    textoDoTimer.text = tempoDeFase.ToString("n0");
                    tempoDeFase -= 1f * Time.deltaTime;
                }



            }
        }
        else
        {
            // Same countdown as the tutorial branch. "n0" rounds to a whole number, so 24.6 is
            // shown as "25".
            if (tempoDeFase <= 0f)
            {



                textoDoTimer.text = tempoDeFase.ToString("n0");

                tempoDeFase = 0f;

                StopSpawnsOnTime();
            }
            else
            {

                textoDoTimer.text = tempoDeFase.ToString("n0");
                tempoDeFase -= 1f * Time.deltaTime;
            }

        }

    }



    private void CheckGameState()
    {
        if (isTutorial)
        {
            if (controllerRef.tutorialEnded)
            {
                foreach (GameObject spawner in sessionSpawners)
                {
                    if (spawner.GetComponent<GaivotaSpawner>().isSpawnStoped == true)
                    {
                        spawnersParados += 1;

                    }

                }


                gaivotasNaFase = GameObject.FindGameObjectsWithTag("Gaivota");

                // With 3 spawners that all report isSpawnStoped, the count is 3, which is >= 3. No
                // table bonus is added in this tutorial branch.
                if ((spawnersParados >= sessionSpawners.Length) && (numeroDeMesas > 0) && (gaivotasNaFase.Length == 0))
                {
                    StartCoroutine(GameWon());

                    stopChecker = true;
                }



                spawnersParados = 0;
            }

        }
        else
        {
            // Checked every frame until StartGameOver sets stopChecker.
            if (numeroDeMesas <= 0)
            {
                StartGameOver();
            }

            foreach (GameObject spawner in sessionSpawners)
            {
                if (spawner.GetComponent<GaivotaSpawner>().isSpawnStoped == true)
                {
                    spawnersParados += 1;
                }

            }


            gaivotasNaFase = GameObject.FindGameObjectsWithTag("Gaivota");

            if ((spawnersParados >= sessionSpawners.Length) && (numeroDeMesas > 0) && (gaivotasNaFase.Length == 0))
            {
                StartCoroutine(GameWon());
                stopChecker = true;

                // The bonus goes to persistentScore only. For example, 4 tables × 100 adds 400,
                // and UpdateEndScoreText adds the same amount to score only for display.
                persistentScore += numeroDeMesas * scorePorMesas;


            }


            spawnersParados = 0;

        }


    }


    /// <summary>
    /// Picks a random happy clip. In the tutorial it waits 3 s and then sets isGameWon. Otherwise
    /// it waits 3 s, fills and shows the end-score panel, plays the clip, and sets isGameWon only 5
    /// s later. isGameWon also stops UltProgress.
    /// </summary>
    IEnumerator GameWon()
    {
        // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
        // Length-1.
        int sorteio = UnityEngine.Random.Range(0, personagemFelizEndGame.Length);
        mainAudioSource.clip = personagemFelizEndGame[sorteio];

        if (isTutorial)
        {
            yield return new WaitForSeconds(3);
            Debug.Log("GameWon");
            isGameWon = true;
            mainAudioSource.Play();
        }
        else
        {
            yield return new WaitForSeconds(3);

            UpdateEndScoreText();
            EndScoreShow();
            mainAudioSource.Play();

            yield return new WaitForSeconds(5);
            Debug.Log("GameWon");
            isGameWon = true;
        }
    }


    public void EndScoreShow()
    {
        endScoreScreen.SetActive(true);
        endScoreScreen.GetComponent<Animator>().Play("FinalScorePanelFade");
    }


    public void UpdateEndScoreText()
    {

        endScoreText.text = "Score = " + score.ToString("n0");
        gsEndScore.text = "+ " + (numeroDeMesas * scorePorMesas).ToString("n0");
        // With score 250 and 4 tables at 100, the panel reads "Score = 250", "+ 400" and "Final =
        // 650".
        FinalScore.text = "Final = " + (score + (numeroDeMesas * scorePorMesas)).ToString("n0");


    }

    /// <summary>
    /// Adds ultPointsPerSecond per second while progress is below 1. On the frame it crosses 1,
    /// progress is clamped to exactly 1 and this object's AudioSource plays. Because the whole
    /// block is skipped at 1, the sound plays once per fill, until PlayerShotSpawner resets
    /// progress to 0. For example, a rate of 0.1 fills the bar in 10 s.
    /// </summary>
    void UltProgress()
    {
        if (!isGameOver && !isGameWon)
        {
            if (progressToUlt < 1)
            {
                // Add progress to ult
                progressToUlt += ultPointsPerSecond * Time.deltaTime;


                ultStop = false;  // so the audio can play when it hits max again.


                if ((progressToUlt >= 1) && (!ultStop))
                {
                    gameObject.GetComponent<AudioSource>().Play();

                    progressToUlt = 1;

                    ultStop = true;
                }

            }
        }
    }


    public void StopSpawnsOnTime()
    {
        for (int i = 0; i < sessionSpawners.Length; i++)
        {
            sessionSpawners[i].GetComponent<GaivotaSpawner>().isSpawnStoped = true;
        }
    }

    /// <summary>
    /// The panel text is set before persistentScore is zeroed, so the player sees the score from
    /// before the reset.
    /// </summary>
    public void StartGameOver()
    {
        int sorteio = UnityEngine.Random.Range(0, personagemTristeEndGame.Length);

        Debug.Log("GameOver");


        isGameOver = true;
        stopChecker = true;
        gameOverPanel.SetActive(true);
        gameOverScoreText.text = "SCORE " + persistentScore.ToString("f0");
        persistentScore = 0; // Reset score

        mainAudioSource.clip = personagemTristeEndGame[sorteio];
        mainAudioSource.Play();
    }




}

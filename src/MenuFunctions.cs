/*
 * Backs the menu buttons: each plays a gull clip on mainAudioSource, then after one second starts
 * the intro, quits the application or loads a level scene. The delays run as coroutines so the
 * clip can play before the scene changes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuFunctions : MonoBehaviour
{
    // Audio
    public AudioClip[] gaivotinhas, gaivotinhasJogar;
    public AudioClip gaivotinhaSair;
    public AudioSource mainAudioSource;

    public void PlayGame()
    {
        SceneManager.LoadScene("Intro");

    }

    private void Fase01(){
        SceneManager.LoadScene("Fase_01");
    }

    private void Fase02(){
        SceneManager.LoadScene("Fase_02");
    }

    private void Fase03(){
        SceneManager.LoadScene("Fase_03");
    }

    private void Fase04(){
        SceneManager.LoadScene("Fase_04");
    }

    private void Fase05()
    {
        SceneManager.LoadScene("Fase_05");
    }

    private void Fase06()
    {
        SceneManager.LoadScene("Fase_06");
    }

    private void Fase07()
    {
        SceneManager.LoadScene("Fase_07");
    }

    private void Fase08()
    {
        SceneManager.LoadScene("Fase_08");
    }
    private void Fase09()
    {
        SceneManager.LoadScene("Fase_09");
    }

    // Play Random Gaivota
    public void PlayRandomGaivota(){
        // Random.Range with ints excludes the upper bound, so any index from 0 to length - 1 can
        // be chosen; the array needs at least one clip.
        int randomIndex = Random.Range(0, gaivotinhas.Length);
        // Set randomly on AudioSource
        mainAudioSource.clip = gaivotinhas[randomIndex];
        mainAudioSource.Play();
    }
    // Play Gaivota Jogar
    public void PlayJogarGaivota() {
        StartCoroutine(PlayGaivotaJogar());
    }
    // Play Gaivota Sair
    public void PlaySairGaivota() {
        StartCoroutine(PlayGaivotaSair());
    }
    
    public IEnumerator PlayGaivotaJogar(){
        // Only the first clip of gaivotinhasJogar is used.
        mainAudioSource.clip = gaivotinhasJogar[0];
        mainAudioSource.Play();
        yield return new WaitForSeconds(1f);
        PlayGame();
    }

    public IEnumerator PlayGaivotaSair(){
        mainAudioSource.clip = gaivotinhaSair;
        mainAudioSource.Play();
        yield return new WaitForSeconds(1f);
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
    public IEnumerator PlayFase(int index){
        int randomIndex = Random.Range(0, gaivotinhas.Length);
        // Set randomly on AudioSource
        mainAudioSource.clip = gaivotinhas[randomIndex];
        mainAudioSource.Play();
        yield return new WaitForSeconds(1f);
        // Indexes 1 to 9 map to Fase_01 to Fase_09; any other index plays the clip and loads
        // nothing.
        switch(index){
            case 1:
                Fase01();
                break;
            case 2:
                Fase02();
                break;
            case 3:
                Fase03();
                break;
            case 4:
                Fase04();
                break;
            case 5:
                Fase05();
                break;
            case 6:
                Fase06();
                break;
            case 7:
                Fase07();
                break;
            case 8:
                Fase08();
                break;
            case 9:
                Fase09();
                break;
        }
    }

    /// <summary>
    /// Starts PlayFase with the given level number; the load happens one second later.
    /// </summary>
    public void ButtonFase(int index){
        StartCoroutine(PlayFase(index));
    }

}

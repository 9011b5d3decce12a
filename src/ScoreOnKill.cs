using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Changes both the level score and the static persistentScore when this object leaves, then
/// removes it. A shot adds scoreOnKill. An ult adds scoreOnKill-5, so the default of 1 adds -4.
/// Both play the leave animation and destroy the object after 1 s. Finishing subtracts half the
/// value and clamps both scores at 0, then destroys the object at once.
/// </summary>
public class ScoreOnKill : MonoBehaviour
{
    public int scoreOnKill = 1;

    private GameObject myGameController;

    private Animator anim;

    void Start()
    {
        // Needs an object tagged "MyGameController" in the scene, because every scoring method
        // dereferences it.
        myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        anim = gameObject.GetComponent<Animator>();
    }

    public void DestroyedByUlt()
    {
        myGameController.GetComponent<MyGameController>().score += scoreOnKill-5;
        MyGameController.persistentScore += scoreOnKill-5;

        anim.Play("GaivotaIndoEmbora");
        StartCoroutine(DelayedDestroy());
    }

    public void DestroyedByShot()
    {
        myGameController.GetComponent<MyGameController>().score += scoreOnKill;
        MyGameController.persistentScore += scoreOnKill;
        
        anim.Play("GaivotaIndoEmbora");
        StartCoroutine(DelayedDestroy());
    }

    public void DestroyedByFinish()
    {
        // Integer division halves the value: 5 removes 2, and the default 1 removes 0.
        MyGameController.persistentScore -= scoreOnKill / 2;
        myGameController.GetComponent<MyGameController>().score -= scoreOnKill / 2;

        if (myGameController.GetComponent<MyGameController>().score <= 0)
        {
            myGameController.GetComponent<MyGameController>().score = 0;
        }
        if (MyGameController.persistentScore <= 0)
        {
            MyGameController.persistentScore = 0;
        }

        Destroy(gameObject);
    }

    public IEnumerator DelayedDestroy()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    public void PlayAnimation()
    {
        anim.Play("GaivotaIndoEmbora");
        StartCoroutine(DelayedDestroy());
    }
}

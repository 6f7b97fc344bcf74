using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One crashable server; while crashed it drains the shared life until ServerFixed is called.
/// </summary>
public class Server : MonoBehaviour
{
    public Sprite server;
    public Sprite serverCrashed;
    public int waitBeforeCrash = 1000;
    public int i =0;
    public int GetOneRNG;
    public bool currentlyCrashed = false;

    // Start is called before the first frame update
    void Start()
    {
        // Delay before a crash is waitBeforeCrash plus this random part, counted in fixed steps;
        // with 1000 it lands between 1001 and 1999.
        GetOneRNG = Random.Range(1,waitBeforeCrash);
    }

    void FixedUpdate()
    {
        if (!currentlyCrashed)
        {
            if (i > waitBeforeCrash + GetOneRNG)
            {
                currentlyCrashed = true;
                // ServerFixed stops this coroutine, so none outlives its crash.
                StartCoroutine(Crashed());
            }
        }
        i++;
    }

    IEnumerator Crashed()
    {
        while (currentlyCrashed)
        {
            // Two life per 0.6 s blink cycle; from 1280 one crashed server alone empties the bar
            // in about 6.4 minutes.
            game.life -= 2;
            GetComponent<AudioSource>().Play();
            GetComponent<SpriteRenderer>().sprite = serverCrashed;
            yield return new WaitForSeconds(0.3f);
            GetComponent<SpriteRenderer>().sprite = server;
            yield return new WaitForSeconds(0.3f);
        }
        
        

    }

    public void ServerFixed()
    {
        if (currentlyCrashed)
        {
            // Each fix shortens the base delay by 15 and never below zero, so crashes speed up.
            waitBeforeCrash -= 15;
            if (waitBeforeCrash < 0)
            {
                waitBeforeCrash = 0;
            }
            // At zero the range is empty and Random.Range returns the lower bound, 1.
            GetOneRNG = Random.Range(1, waitBeforeCrash);
            game.score++;
            GetComponent<SpriteRenderer>().sprite = server;
            StopAllCoroutines();
            Debug.Log(waitBeforeCrash);
            // The counter restarts here, so the next crash is timed from the fix.
            i = 0;
            currentlyCrashed = false;
        }


    }
}

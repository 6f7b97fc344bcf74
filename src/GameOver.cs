/*
 * Shows the final score from game.score, then, after a delay counted in physics steps, returns to
 * the title scene on escape, a left click, return or space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public int waitCaliss;
    public Text scoreScreen;
    // Start is called before the first frame update
    void Start()
    {
        waitCaliss = 0;
        scoreScreen.text = "Score Final : "+ game.score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (waitCaliss > 120)
        {
            if (Input.GetKeyDown("escape"))
            {
                SceneManager.LoadScene("TitleScreen");
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown("return") || Input.GetKeyDown("space"))
            {
                SceneManager.LoadScene("TitleScreen");
            }
        }
    }

    private void FixedUpdate()
    {
        waitCaliss++;
        // The cap of 130 stops unbounded growth while keeping the count above the 120 that Update
        // waits for.
        if (waitCaliss > 130)
        {
            waitCaliss = 130;
        }
    }
}

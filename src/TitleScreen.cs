using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title screen: escape quits, click, return or space starts the game scene.
/// </summary>
public class TitleScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            Application.Quit();
        }

        // Loads by scene name, so "Game" must be in the build settings.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown("return") || Input.GetKeyDown("space"))
        {
            SceneManager.LoadScene("Game");
        }
    }
}

/*
 * Drives the play scene on each physics step: it moves the cursor sprite to the mouse's world
 * position, shows the score, counts crashed servers and sets the life bar width from life. score
 * and life are static so Server instances change them and GameOver reads score after the scene
 * switch; Start resets both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class game : MonoBehaviour
{
    public Text scoreText;
    public RectTransform lifeBar;
    public static int numberOfServer = 10;
    public static int score;
    public static int life;
    public GameObject server1;
    public GameObject server2;
    public GameObject server3;
    public GameObject server4;
    public GameObject server5;
    public GameObject server6;
    public GameObject server7;
    public GameObject server8;
    public GameObject server9;
    public GameObject server10;
    public SpriteRenderer cursor;

    // Start is called before the first frame update
    void Start()
    {
        life = 1280;
        score = 0;
    }

    void FixedUpdate()
    {
        
        Vector3 mousePosition = Input.mousePosition;
        mousePosition.z = Camera.main.nearClipPlane;
        
        Vector3 screenMousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        cursor.transform.localPosition = screenMousePosition;

        
        scoreText.text = "Score : " + score.ToString();
        int i = 0;
        if (server1.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server2.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server3.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server4.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server5.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server6.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server7.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server8.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server9.GetComponent<Server>().currentlyCrashed) { i++; }
        if (server10.GetComponent<Server>().currentlyCrashed) { i++; }

        // Width equals life, so it starts at 1280 and each 0.6-second blink of a crashed server
        // removes 2.
        lifeBar.sizeDelta = new Vector2(life, 12);
        // With numberOfServer at 10, the game ends only when all ten servers are down at once, or
        // when life runs out.
        if (i >= numberOfServer || life <= 0)
        {
            SceneManager.LoadScene("Scenes/GameOver");
        }
        
    }
}

// Stand-in for the Unity player and its three scene files: runs the frames on typed input and
// prints a line in place of drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>Reads one command a line and prints what the screen shows after it.</summary>
public static class Program
{
    public static string sceneName;
    public static List<GameObject> scene = new List<GameObject>();

    static void Main()
    {
        Console.WriteLine(Launch());
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    public static string Launch()
    {
        SceneManager.LoadScene("TitleScreen");
        return Command("wait 1");
    }

    // escape, return, space, click, click N (on server N), move X Y, wait N; other words: one frame.
    public static string Command(string line)
    {
        var word = (line + " 0 0 0").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int.TryParse(word[1], out int n);
        int.TryParse(word[2], out int y);
        int frames = word[0] == "wait" ? n : 1;
        Input.keyDown = word[0];
        Input.mouseDown = word[0] == "click";
        if (word[0] == "move" || Input.mouseDown && n > 0)
        {
            // The servers stand in a row across the screen.
            Input.mousePosition = Input.mouseDown ? new Vector3(128 * n - 64, 360, 0) : new Vector3(n, y, 0);
        }
        for (int i = 0; i < frames; i++)
        {
            Frame(Input.mouseDown ? n : 0);
            Input.keyDown = null;
            Input.mouseDown = false;
        }
        return Screen();
    }

    static void Frame(int clicked)
    {
        MonoBehaviour.frame++;
        var loaded = SceneManager.pending;
        if (loaded != null)
        {
            // The old scene's objects go, with their coroutines.
            SceneManager.pending = null;
            scene.Clear();
            sceneName = loaded;
            Build();
        }
        var behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        if (loaded != null)
        {
            behaviours.ForEach(b => b.SendMessage("Start"));
        }
        behaviours.ForEach(b => b.SendMessage("FixedUpdate"));
        // A click on a server in the Game scene fixes it.
        scene.Find(o => o.name == "server" + clicked)?.GetComponent<Server>().ServerFixed();
        behaviours.ForEach(b => b.SendMessage("Update"));
        behaviours.ForEach(b => b.RunCoroutines());
    }

    static T Add<T>(string name) where T : Component, new()
    {
        var o = new GameObject(name);
        scene.Add(o);
        return o.AddComponent<T>();
    }

    // The scene files.
    static void Build()
    {
        if (sceneName == "TitleScreen")
        {
            Add<TitleScreen>("TitleScreen");
        }
        if (sceneName == "GameOver")
        {
            Add<GameOver>("GameOver").scoreScreen = Add<Text>("Score");
        }
        if (sceneName == "Game")
        {
            Camera.main = Add<Camera>("Main Camera");
            var g = Add<game>("game");
            g.scoreText = Add<Text>("Score");
            g.lifeBar = Add<RectTransform>("Life");
            g.cursor = Add<SpriteRenderer>("cursor");
            for (int n = 1; n <= 10; n++)
            {
                var server = Add<Server>("server" + n);
                server.server = new Sprite("running");
                server.serverCrashed = new Sprite("crashed");
                server.gameObject.AddComponent<AudioSource>();
                server.gameObject.AddComponent<SpriteRenderer>().sprite = server.server;
                typeof(game).GetField("server" + n).SetValue(g, server.gameObject);
            }
        }
    }

    static string Screen()
    {
        var line = sceneName;
        foreach (var o in scene)
        {
            var p = o.transform.localPosition;
            line += string.Concat(o.components.Select(c => c is Text t ? " | " + t.text
                : c is RectTransform r ? " | life bar " + r.sizeDelta.x
                : c is SpriteRenderer s ? " | " + o.name + " " + (s.sprite?.name ?? $"at {p.x:0.##}, {p.y:0.##}")
                : ""));
        }
        return line;
    }
}

// Plain stand-in for the Unity engine, which can't run here: the members the scripts call and what
// stubs/Program.cs needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>A thing in a scene, holding its components.</summary>
public class GameObject(string name)
{
    public string name = name;
    public Transform transform = new Transform();
    public List<Component> components = new List<Component>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => (T)(object)components.Find(c => c is T);
}

/// <summary>A part of a GameObject.</summary>
public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

/// <summary>A script; the player calls its Start, FixedUpdate and Update by name and runs its coroutines.</summary>
public class MonoBehaviour : Component
{
    // Frames since launch, 50 a second.
    public static int frame;
    List<(int due, IEnumerator routine)> routines = new List<(int, IEnumerator)>();

    public void SendMessage(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    // Runs the routine up to its next yield at once.
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((frame + (int)Math.Round(((WaitForSeconds)routine.Current).seconds * 50), routine));
        }
    }

    public void RunCoroutines()
    {
        foreach (var due in routines.FindAll(r => r.due <= frame))
        {
            routines.Remove(due);
            StartCoroutine(due.routine);
        }
    }

    public void StopAllCoroutines() => routines.Clear();
}

/// <summary>Yielded by a coroutine to resume it that many seconds of game time later.</summary>
public record WaitForSeconds(float seconds);

/// <summary>Position of a GameObject.</summary>
public class Transform : Component
{
    public Vector3 localPosition;
}

/// <summary>Size of a UI element.</summary>
public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

/// <summary>Shows a sprite.</summary>
public class SpriteRenderer : Component
{
    public Sprite sprite;
}

/// <summary>Blank placeholder for the missing art; it only has a name.</summary>
public record Sprite(string name);

/// <summary>No sound device here: it counts its plays.</summary>
public class AudioSource : Component
{
    public int plays;

    public void Play() => plays++;
}

/// <summary>2D camera of orthographic size 5 at z = -10 on a 1280 x 720 screen.</summary>
public class Camera : Component
{
    public static Camera main;
    public float nearClipPlane = 0.3f;

    public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 640) / 72, (p.y - 360) / 72, p.z - 10);
}

/// <summary>Input of the current frame, set by the player from the typed command.</summary>
public static class Input
{
    public static string keyDown;
    public static bool mouseDown;
    public static Vector3 mousePosition;

    public static bool GetKeyDown(string key) => key == keyDown;

    public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
}

/// <summary>Range(min, max) gives min up to max - 1, and min when max <= min.</summary>
public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, Math.Max(min, max));
}

/// <summary>Log written to standard error.</summary>
public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

/// <summary>Quit ends the program: the player stops reading commands.</summary>
public static class Application
{
    public static bool quit;

    public static void Quit() => quit = true;
}

/// <summary>Two-component vector.</summary>
public record struct Vector2(float x, float y);

/// <summary>Three-component vector.</summary>
public record struct Vector3(float x, float y, float z);

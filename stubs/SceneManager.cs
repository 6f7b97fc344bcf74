// Stand-in for Unity's scene loading; stubs/Program.cs builds the scenes.
namespace UnityEngine.SceneManagement;

/// <summary>Takes scene loads; the player swaps the scene at the start of the next frame.</summary>
public static class SceneManager
{
    public static string pending;

    // A path such as "Scenes/GameOver" names the scene by its last part.
    public static void LoadScene(string scene) => pending = scene.Substring(scene.LastIndexOf('/') + 1);
}

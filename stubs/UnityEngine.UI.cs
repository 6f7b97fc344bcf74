// Stand-in for Unity's UI text; the player prints it.
namespace UnityEngine.UI;

/// <summary>A line of UI text.</summary>
public class Text : Component
{
    public string text;
}

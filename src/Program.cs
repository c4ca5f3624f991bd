using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the first scene's roots, the Canvas with the game's hubs, and hands them to
/// the host (stubs/Host.cs), which reads the player's typed commands.
/// </summary>
public static class Program
{
    public static GameObject Scene()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        canvas.AddComponent<DataManager>();
        canvas.AddComponent<NetworkSocketManager>();
        canvas.AddComponent<AudioManager>();
        canvas.AddComponent<Example>();
        canvas.AddComponent<UiManager>();
        return canvas;
    }

    private static void Main()
    {
        Scene();
        Host.Run();
    }
}

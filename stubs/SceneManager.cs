// Stand-in for Unity's scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // How the host builds each scene
    public static readonly Dictionary<string, Action> scenes = new();
    public static readonly List<GameObject> objects = new();

    /// <summary>
    /// Loads at once; Unity finishes the load next frame.
    /// </summary>
    public static void LoadScene(string name)
    {
        Console.WriteLine("Scene " + name);
        objects.Clear();
        Engine.loading = true;
        scenes[name]();
        Engine.loading = false;
        foreach (var component in Engine.Live<Component>()) Engine.Send(component, "Awake");
    }
}

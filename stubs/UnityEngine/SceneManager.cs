// Stand-in for the Unity engine: scene loading; SceneManager.scenes holds the builders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> scenes = new();

    public static void LoadScene(string sceneName)
    {
        Engine.objects.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
        // Unlike Unity, which finishes loading in the next frame, this destroys and builds the
        // scene at once.
        scenes[sceneName]();
    }
}

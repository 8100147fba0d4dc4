/*
 * Provides the shared setup and helpers that each test class derives from. The constructor resets
 * UnityHost, puts each settable static field of the game's assembly back to the value recorded on
 * first construction, points persistent data at a new temporary folder and collects logged
 * exceptions into errors. Dispose resets again and deletes that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: the stand-in's reset, the game's static fields back at their first values,
/// and a fresh persistentDataPath.
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Captured once per process, the first time any test is constructed, so later tests restore
    /// those first values rather than whatever earlier tests left behind.
    /// </summary>
    static Dictionary<FieldInfo, object> statics;
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> errors = new List<string>();

    protected SceneTest()
    {
        UnityHost.Reset();
        // Constants and readonly fields are skipped because they cannot be set. Generic type
        // definitions are skipped because their statics cannot be read without type arguments.
        statics ??= typeof(Speen).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (var s in statics) s.Key.SetValue(null, s.Value);
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Application.logMessageReceived += (text, stack, type) =>
        {
            // Only exceptions are recorded, so plain errors and warnings do not fail the
            // Empty(errors) checks.
            if (type == LogType.Exception) errors.Add(text + "\n" + stack);
        };
    }

    public void Dispose()
    {
        UnityHost.Reset();
        // An IOException while deleting is swallowed so that a locked file does not fail the test.
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    protected static GameObject Make(string name, params Type[] components) => new GameObject(name, components);

    protected static T Add<T>(string name, Action<T> set = null) where T : Component
    {
        T c = new GameObject(name).AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    protected static Camera MainCamera(Vector3 position)
    {
        Camera cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = position;
        return cam;
    }

    /// <summary>
    /// Mono at 44100 samples per second, so the default one second gives 44100 samples.
    /// </summary>
    protected static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    protected static void Run(float seconds) => UnityHost.Run(seconds);
}

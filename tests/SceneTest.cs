/*
 * Starts the app as the player does, on the scene that the player builds, with a temp folder as
 * Application.dataPath, and runs player commands; one test at a time, as the scripts share statics.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory("led").FullName;

    protected SceneTest() => Start("en-US");

    // A fresh start of the app in that language, on the same data folder.
    protected void Start(string culture)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        typeof(LED).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.dataPath = data;
        Scene.Build();
        PlayerLoop.Frame(Player.Dt);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Player.Run(line);
    }

    protected static T Get<T>(string path) => Player.Find(path).GetComponent<T>();

    protected static bool Active(string path) => Player.Find(path).activeInHierarchy;

    public void Dispose() => Directory.Delete(data, true);
}

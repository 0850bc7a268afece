// Each test plays a new game from the start, as the host does, with the printed output captured
// and saves kept in a temporary folder.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;

    protected Game()
    {
        // A new process: the scripts' static fields and the screen start afresh.
        foreach (var f in typeof(Player).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public)))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Screen.SetResolution(1920, 1080, true);
        Console.SetOut(output);
        Application.persistentDataPath = saves;
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(saves, true);
    }

    protected string Output => output.ToString();

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Command(command);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static GameObject Player => GameObject.FindWithTag("Player");

    protected static T Of<T>() => Player.GetComponent<T>();

    // Into the level, standing at the spawn point.
    protected static void Level() => Play("click Play", "wait 0.1");

    // Puts the player at x on the ground, facing right.
    protected static void Place(float x) => Player.transform.position = new Vector3(x, 0.93f);
}

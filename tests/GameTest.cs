using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example in a folder of its own, as its start command does, and runs its commands.
/// </summary>
public abstract class GameTest
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Application.persistentDataPath = folder;
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            Program.Execute(command);
        return output.ToString();
    }

    protected string Read(string file)
    {
        string path = Path.Combine(folder, file);
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    protected void WritePrefs(string lines)
    {
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), lines);
    }
}

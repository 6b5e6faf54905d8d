using System.IO;
using UnityEngine;

/// <summary>
/// Appends one line an event, its name and, where given, the position, to Analytics.log.
/// </summary>
public static class Analytic
{
    public static void LogEvent(string name)
    {
        File.AppendAllText(Path.Combine(Application.persistentDataPath, "Analytics.log"), name + "\n");
    }

    public static void LogEvent(string name, Vector3 position)
    {
        LogEvent(name + " " + position);
    }
}

// Stand-in for UnityEngine.Debug: writes to the console.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);

    public static void LogError(object message) => Log(message);
}

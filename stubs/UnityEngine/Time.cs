// Stand-in for UnityEngine.Time.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
}

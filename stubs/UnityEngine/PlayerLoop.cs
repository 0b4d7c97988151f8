// Stand-in for Unity's player loop: the engine's part of a frame, which the host calls.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerLoop
{
    internal static readonly List<MonoBehaviour> behaviours = new();

    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        List<MonoBehaviour> active = behaviours.FindAll(x => x.gameObject.activeInHierarchy);
        active.ForEach(x => x.SendMessage("Update"));
        active.ForEach(x => x.StepCoroutines());
    }
}

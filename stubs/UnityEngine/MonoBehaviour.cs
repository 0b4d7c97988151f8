// Stand-in for UnityEngine.MonoBehaviour: lifecycle messages and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Component
{
    private readonly List<IEnumerator> coroutines = new();
    private bool awoken;

    public MonoBehaviour() => PlayerLoop.behaviours.Add(this);

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add(routine);
    }

    internal void SetEnabled(bool enabled)
    {
        if (!enabled)
            coroutines.Clear();
        else if (!awoken)
        {
            awoken = true;
            SendMessage("Awake");
        }
        SendMessage(enabled ? "OnEnable" : "OnDisable");
    }

    /// <summary>
    /// Steps every frame whatever a coroutine yields; Unity honours waits such as WaitForSeconds.
    /// </summary>
    internal void StepCoroutines() => coroutines.RemoveAll(routine => !routine.MoveNext());

    internal void SendMessage(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

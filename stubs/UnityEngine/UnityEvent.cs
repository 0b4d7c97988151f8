// Stand-in for UnityEngine.Events.UnityEvent and UnityAction.
namespace UnityEngine.Events;

public delegate void UnityAction();

public class UnityEvent
{
    private UnityAction calls;

    public void AddListener(UnityAction call) => calls += call;

    public void Invoke() => calls?.Invoke();
}

// Stand-in for UnityEngine.UI.Button (Unity UI).
namespace UnityEngine.UI;

public class Button : Component
{
    public bool interactable = true;
    public Events.UnityEvent onClick = new();
}

// Stand-in for UnityEngine.UI.Extensions.HorizontalScrollSnap (Unity UI Extensions).
namespace UnityEngine.UI.Extensions;

public class HorizontalScrollSnap : MonoBehaviour
{
    public int StartingScreen;

    public int CurrentPage { get; private set; }

    /// <summary>
    /// No range check or scrolling here, unlike Unity UI Extensions, which ignores an out-of-range
    /// index.
    /// </summary>
    public void GoToScreen(int screenIndex) => CurrentPage = screenIndex;
}

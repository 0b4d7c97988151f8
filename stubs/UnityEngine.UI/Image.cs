// Stand-in for UnityEngine.UI.Image (Unity UI).
namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
    public Color color = new(1f, 1f, 1f, 1f);
}

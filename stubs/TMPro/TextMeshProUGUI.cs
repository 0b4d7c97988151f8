// Stand-in for TMPro.TextMeshProUGUI (TextMeshPro).
namespace TMPro;

public class TextMeshProUGUI : UnityEngine.Component
{
    public string text;

    public void SetText(string sourceText) => text = sourceText;
}

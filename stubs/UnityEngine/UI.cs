// A plain stand-in for Unity's UI: a label holds its text.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

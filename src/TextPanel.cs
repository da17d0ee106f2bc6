using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The on-screen message line: each message replaces the one before.
/// </summary>
public class TextPanel : MonoBehaviour
{
    public Text text;

    public void TextSend(string message)
    {
        TextSend(message, Color.white);
    }

    public void TextSend(string message, Color color)
    {
        text.text = message;
        text.color = color;
    }
}

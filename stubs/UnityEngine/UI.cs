// A plain stand-in for the engine's UI text, not the engine's: it keeps the text and draws nothing.
namespace UnityEngine.UI;

public class Text : Component
{
	public string text;
}

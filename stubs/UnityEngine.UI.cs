// Stand-in for Unity's UI components (UnityEngine.UI): the text and sprite they hold, drawn nowhere.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}
}

// Stands in for the Unity engine: the 3D text mesh. It keeps the text set on it; nothing is drawn.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; }
	}
}

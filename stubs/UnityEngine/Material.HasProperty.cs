// Stand-in for the engine's Material.HasProperty(int): the id from Shader.PropertyToID names the property.
namespace UnityEngine
{
	public partial class Material
	{
		public bool HasProperty(int nameID) { return HasProperty(Shader.NameOfID(nameID)); }
	}
}

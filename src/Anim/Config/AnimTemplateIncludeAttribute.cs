using System;

namespace Anim.Config
{
	/// <summary>
	/// Names a subtype of an anim template type, as XmlInclude does for the XML types, so the
	/// config code generator writes the type polymorphically.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = true)]
	public class AnimTemplateIncludeAttribute : Attribute
	{
		public AnimTemplateIncludeAttribute(Type type)
		{
			Type = type;
		}

		public Type Type { get; private set; }
	}
}

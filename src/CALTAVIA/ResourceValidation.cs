using CALTAVIA;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace CALTAVIA
{
	public class ResourceValidation : ConfigValidation
	{
		protected override Dictionary<Type, ResAction> GetActions()
		{
			var actions = new Dictionary<Type, ResAction>();

			return actions;
		}
	}
}

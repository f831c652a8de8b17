namespace CALTAVIA
{
	/// <summary>
	/// The host role's tokens in resource names (sounds, voices): "{sex}" takes the role's gender
	/// signal ("m"/"f"), as action names do in FFAnimHero.
	/// </summary>
	public static partial class StringUtil
	{
		private class SpecialTokenContext
		{
			public string sex;
		}

		/// <summary>
		/// Fills the special tokens of a name from the host role; replaced tells whether any token
		/// was filled. A name without tokens, or with no role yet, is returned as it is.
		/// </summary>
		public static string ReplaceSpecialToken(string name, out bool replaced)
		{
			replaced = false;
			if (string.IsNullOrEmpty(name) || name.IndexOf('{') < 0)
				return name;
			DataRoleRun role = Bean<RoleMan>.Instance.GetRole();
			if (role == null)
				return name;
			string result = Format(name, new SpecialTokenContext { sex = role.GenderSignal });
			replaced = result != name;
			return result;
		}
	}
}

/*
 * A field attribute that carries a comment string, which its constructor stores unchanged.
 */
using System;

namespace CALTAVIA
{

	/// <summary>
	/// 设置规则字段的注释.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)]
	public class CommentAttribute : Attribute
	{
		public string comment;
		
		public CommentAttribute (string comment)
		{
			this.comment = comment;
		}
	}

}

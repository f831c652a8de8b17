/*
 * Holds an AttributeBridge reference and a stack of AttributeBlock items; the stack is created
 * once in the constructor and never replaced.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class AttributeSourceChain
	{
		private AttributeBridge _Bridge;
		private Stack<AttributeBlock> blocks;

		public AttributeSourceChain ()
		{
			blocks = new Stack<AttributeBlock> ();
		}

		public AttributeBridge Bridge
		{
			get { return _Bridge; }
			set { _Bridge = value; }
		}

		public Stack<AttributeBlock> Blocks
		{
			get { return blocks; }
		}
	}
}

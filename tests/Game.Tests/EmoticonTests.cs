using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The chat emoticon label on the engine stand-in's scene (the collection of the other engine tests).
	[Collection("Engine")]
	public class EmoticonTests
	{
		[Fact]
		public void ChatEmoticon_TakesItsAdvanceAndLineHeight_AndBackspaceRemovesTheWholeSequence()
		{
			EngineLoop.Reset();
			Bean<UserMan>.CreateInstance();
			Bean<EmoticonSymbolMan>.CreateInstance().OnInit();   // as BeanMan.InitAllBeans runs it
			// A chat emoticon as EmoticonSymbolMan makes one from a table row (id 5, 24 x 26).
			var smile = new EmoticonSymbol(5, "#05", 2, 2, 24, 26, ESymbolType.ChatEmoticon);
			var label = new GameObject("chat").AddComponent<UIEmoticonLabel>();
			label.fontSize = 20;
			label.overflowMethod = UILabel.Overflow.ResizeFreely;
			label.InitSymbolList(new List<EmoticonSymbol> { smile });
			var input = label.gameObject.AddComponent<UIInput>();
			input.label = label;
			input.isSelected = true;
			try
			{
				input.value = "hi#05";
				// two glyphs of half the font size, the symbol's advance 2 + 24 + 2; the line as tall as 2 + 26 + 2
				Assert.Equal(new Vector2(10f + 10f + 28f, 30f), label.printedSize);

				Assert.True(input.ProcessKey(KeyCode.Backspace));
				Assert.Equal("hi", input.value);
				Assert.True(input.ProcessKey(KeyCode.Backspace));
				Assert.Equal("h", input.value);
			}
			finally
			{
				input.isSelected = false;
			}
		}
	}
}

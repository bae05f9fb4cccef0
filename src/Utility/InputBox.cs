/*
 * Wraps the Visual Basic input box and keeps the typed text, which is empty when the box is
 * cancelled.
 */
using Microsoft.VisualBasic;

namespace Utility.InputBox
{
	public class InputBox
	{
		public string Text { get; private set; }

		public static InputBox Show(string Prompt)
		{
			return new InputBox { Text = Interaction.InputBox(Prompt) };
		}
	}
}

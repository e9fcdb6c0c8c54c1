// Stand-in for Unity's engine: immediate-mode GUI; what OnGUI draws is kept for the host to print.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Label(string text)
		{
			Engine.Gui.Add(text);
		}

		/// <summary>True on the frame the host's gui command presses a button with this text.</summary>
		public static bool Button(string text)
		{
			Engine.Gui.Add("[" + text + "]");
			bool pressed = text == Engine.GuiClick;
			if (pressed)
				Engine.GuiClick = null;
			return pressed;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}
	}
}

// Stand-in for UnityEngine IMGUI (Unity engine): GUI / GUILayout draw nothing; they record what was drawn and answer presses queued in EngineHost.
using System;

namespace UnityEngine
{
	[Serializable]
	public class GUIStyle { }

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		// ボタン: 描いたラベルを記録し、プレイヤーがそのラベルを押していれば true
		internal static bool DrawButton(string text)
		{
			EngineHost.GuiButtonsDrawn.Add(text);
			return EngineHost.GuiPresses.Contains(text);
		}
		internal static void DrawLabel(string text) { EngineHost.GuiLabelsDrawn.Add(text ?? ""); }

		public static bool Button(Rect position, string text) { return DrawButton(text); }
		public static void Label(Rect position, string text) { DrawLabel(text); }
		/// <summary>
		/// Returns the text unchanged; Unity returns what the user typed.
		/// </summary>
		public static string TextArea(Rect position, string text) { DrawLabel(text); return text; }
		/// <summary>
		/// The scroll position never changes here, unlike Unity.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.DrawButton(text); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.DrawLabel(text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.DrawLabel(text); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
	}
}

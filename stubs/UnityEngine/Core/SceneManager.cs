// Stand-in for UnityEngine.SceneManagement (Unity engine): LoadScene is carried out by EngineHost at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string m_name;
		public string name { get { return m_name ?? ""; } }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene { m_name = EngineHost.s_sceneName }; }
	}
}

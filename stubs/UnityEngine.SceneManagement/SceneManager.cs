// Stand-in for UnityEngine.SceneManagement (Unity engine): scene loads by build index, done by Engine at the end of the frame.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
		/// <summary>
		/// The mode is ignored, so an additive load replaces the scene just as Single does.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Engine.RequestScene(sceneBuildIndex);
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };

		internal static void Clear() => sceneLoaded = null;

		internal static void Raise(int n)
		{
			if (sceneLoaded == null) return;
			foreach (UnityAction<Scene, LoadSceneMode> h in sceneLoaded.GetInvocationList())
				try { h(new Scene { buildIndex = n }, LoadSceneMode.Single); }
				catch (Exception e) { Engine.Report(h.Target ?? h.Method.DeclaringType, h.Method.Name, e); }
		}
	}
}

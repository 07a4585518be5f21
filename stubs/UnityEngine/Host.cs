// Stand-in for the Unity engine's player loop: the host side (the example, the tests) builds a
// scene in code and plays it frame by frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		static double _fixedTime;

		/// <summary>Empties the scene, as loading a new one does.</summary>
		public static void NewScene ()
		{
			objects.Clear ();
			destroyed.Clear ();
			_fixedTime = 0;
			Time.timeScale = 1f;
		}

		/// <summary>
		/// Awake, then OnEnable, once on each component not yet awoken; FixedUpdate for each whole
		/// fixed step that the frame covers, each moving the rigidbodies; then Update. Components of
		/// inactive objects get no calls; destroyed objects leave the scene at the frame's end.
		/// </summary>
		public static void PlayFrame (float length)
		{
			Time.deltaTime = length * Time.timeScale;
			foreach (var c in Live ().Where (c => !c.awoken)) {
				c.awoken = true;
				c.Call ("Awake");
				c.Call ("OnEnable");
			}
			for (_fixedTime += Time.deltaTime; _fixedTime >= Time.fixedDeltaTime; _fixedTime -= Time.fixedDeltaTime) {
				foreach (var c in Live ().Where (c => c.awoken))
					c.Call ("FixedUpdate");
				foreach (var rb in Live ().OfType<Rigidbody> ())
					rb.Step (Time.fixedDeltaTime);
			}
			foreach (var c in Live ().Where (c => c.awoken))
				c.Call ("Update");
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
		}

		static List<Component> Live ()
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).ToList ();
		}
	}
}

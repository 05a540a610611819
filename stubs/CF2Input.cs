// Stand-in for the ControlFreak2 input asset's CF2Input: it holds the keys that the host presses and
// releases; each down and up edge lasts one frame.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2 {
	public static class CF2Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) => held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		public static bool GetKeyUp (KeyCode key) => up.Contains (key);

		internal static void Press (KeyCode key, bool pressed) {
			if (pressed ? held.Add (key) : held.Remove (key))
				(pressed ? down : up).Add (key);
		}

		internal static void EndFrame () {
			down.Clear ();
			up.Clear ();
		}

		internal static void Reset () {
			held.Clear ();
			EndFrame ();
		}
	}
}

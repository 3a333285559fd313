// Stand-in for the ControlFreak2 input asset: its key call hands on to the engine stand-in's Input.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
	}
}

/*
 * Loads the texture named pixel from Resources on every read; nothing caches it.
 */
using UnityEngine;

public static class GUIF {
	public static Texture2D pixel {
		get { return Resources.Load("pixel", typeof(Texture2D)) as Texture2D; }
	}
}

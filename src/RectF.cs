using UnityEngine;

/// <summary>
/// Rects placed in another rect; sizes are fractions of its width and height.
/// </summary>
public static class RectF {
	public static Rect BottomCenter(Rect r, float width, float height) {
		return new Rect(r.x + r.width * (1 - width) / 2, r.y + r.height * (1 - height), r.width * width, r.height * height);
	}

	public static Rect UpperLeft(Rect r, float width, float height) {
		return new Rect(r.x, r.y, r.width * width, r.height * height);
	}

	public static Rect UpperRight(Rect r, float width, float height) {
		return new Rect(r.x + r.width * (1 - width), r.y, r.width * width, r.height * height);
	}

	public static Rect MiddleCenter(Rect r, float width, float height) {
		return new Rect(r.x + r.width * (1 - width) / 2, r.y + r.height * (1 - height) / 2, r.width * width, r.height * height);
	}

	/// <summary>
	/// A centred square whose side is that fraction of the width.
	/// </summary>
	public static Rect MiddleCenterSquare(Rect r, float size) {
		float side = r.width * size;
		return new Rect(r.x + (r.width - side) / 2, r.y + (r.height - side) / 2, side, side);
	}

	/// <summary>
	/// Moved by x widths and y heights, e.g. Move(row, 0, 1) is the next row down.
	/// </summary>
	public static Rect Move(Rect r, float x, float y) {
		return new Rect(r.x + r.width * x, r.y + r.height * y, r.width, r.height);
	}
}

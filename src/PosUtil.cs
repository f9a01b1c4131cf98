/*
 * Converts between grid coordinates and a row-major flat index: width 10, x 3, y 2 give index 23,
 * and 23 maps back to 3, 2; width must not be 0.
 */
using UnityEngine;

public class PosUtil {
	/// <summary> Calculate index of one-dimensional array from x and y
	/// </summary>
	public static void CalculateIndex (int x, int y, int width, out int index) {
		index = (x+y*width);
	}
	/// <summary> Calculate x and y position from one-dimensional array's subscript
	/// </summary>
	public static void CalculatePos (int index, int width, out int x, out int y) { 
		x = index % width;
		y = index / width;
	}
}

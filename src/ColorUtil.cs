using System.Globalization;
using UnityEngine;

public class ColorUtil {

	/// <summary>
	/// Colour of the level mask: half-transparent dark.
	/// </summary>
	public const string LEVEL_MASK = "#00000080";

	/// <summary>
	/// "#RRGGBB" or "#RRGGBBAA"; alpha is opaque when left out.
	/// </summary>
	public static Color GetColorFromHex(string hex) {
		string digits = hex.TrimStart('#');
		float a = digits.Length == 8 ? Channel(digits, 6) : 1f;
		return new Color(Channel(digits, 0), Channel(digits, 2), Channel(digits, 4), a);
	}

	private static float Channel(string digits, int start) {
		return int.Parse(digits.Substring(start, 2), NumberStyles.HexNumber) / 255f;
	}
}

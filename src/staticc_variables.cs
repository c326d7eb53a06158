/*
 * Static fields shared without any instance, so their values last across scene loads; the flag
 * starts false.
 */
using UnityEngine;

public class staticc_variables {

	public static int intelligence;
	public static int creativity;
	public static int happiness;

	public static bool showIntro_pressedStart = false;
}

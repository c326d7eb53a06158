/*
 * Three styles with explicit values zero to two, with Combined last.
 */
namespace UnityStandardAssets.ImageEffects
{
	// Simple lens flare.
	public enum LensflareStyle34
	{
    Ghosting  = 0,
    Anamorphic  = 1,
    Combined  = 2,
    }
}

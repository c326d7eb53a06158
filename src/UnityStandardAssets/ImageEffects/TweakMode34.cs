/*
 * Two choices, Basic as zero and Complex as one, by declaration order.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum TweakMode34
	{ 
		Basic, 
		Complex, 
	}
}

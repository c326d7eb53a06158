/*
 * Three choices, implicitly numbered zero to two in declaration order.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto,
		On,
		Off
    }
}

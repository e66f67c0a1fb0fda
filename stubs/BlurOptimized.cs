// Stand-in for UnityStandardAssets.ImageEffects.BlurOptimized, an image effect (rendering is not rebuilt): a plain Behaviour.
namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : UnityEngine.Behaviour { }
}

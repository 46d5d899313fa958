// Stands in for the standard assets' Blur image effect: a behaviour that draws nothing.
namespace UnityStandardAssets.ImageEffects
{
	public class Blur : UnityEngine.MonoBehaviour { }
}

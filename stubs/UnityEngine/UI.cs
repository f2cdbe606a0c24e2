// Stands in for the Unity engine's UI: graphics keep the alpha they were last faded to, and texts their text.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public float crossFadeAlpha { get; private set; } = 1;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => crossFadeAlpha = alpha;
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text;
	}
}

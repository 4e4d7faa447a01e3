// Stand-in for UnityEngine.UI (Image, Text, Button) and the UnityEngine.EventSystems namespace:
// the state a player would see, with no drawing.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f, fadeFrom = 1f, fadeTo = 1f, fadeDuration;
		double fadeStart;
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

		/// <summary>Moves the image's own alpha toward the target over the duration.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = fadeAlpha;
			fadeTo = alpha;
			fadeDuration = duration;
			fadeStart = Engine.now;
		}

		internal float fadeAlpha
		{
			get
			{
				float t = fadeDuration <= 0f ? 1f : Mathf.Clamp01((float)(Engine.now - fadeStart) / fadeDuration);
				return fadeFrom + (fadeTo - fadeFrom) * t;
			}
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The scripts import this namespace; nothing of it is called.</summary>
	public class EventSystem : MonoBehaviour { }
}

// Stand-in for Unity's UI graphics (UnityEngine.UI Image and Text): each keeps what it was told,
// so the host can show it. It is not Unity's code.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		float fadeFrom = 1, fadeTo = 1, fadeSeconds;
		double fadeStart;
		bool fadeRealTime;

		/// <summary>
		/// The shown alpha goes to alpha over that time (real time when ignoreTimeScale).
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = FadeAlpha();
			fadeTo = alpha;
			fadeSeconds = duration;
			fadeRealTime = ignoreTimeScale;
			fadeStart = ignoreTimeScale ? Time.realNow : Time.now;
		}

		float FadeAlpha()
		{
			double elapsed = (fadeRealTime ? Time.realNow : Time.now) - fadeStart;
			return fadeSeconds <= 0 ? fadeTo : fadeFrom + (fadeTo - fadeFrom) * (float)Math.Min(1, elapsed / fadeSeconds);
		}

		public float shownAlpha { get { return color.a * FadeAlpha(); } }
	}

	public class Image : Graphic
	{
		float fill = 1;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0, 1); }
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}
}

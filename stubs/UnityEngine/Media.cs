// Stand-in for what Unity 4 draws or plays (audio, animation, particles, lights, skybox,
// canvas): each keeps what it was told, so the host can show it. It is not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation)
		{
			playing = animation;
		}
	}

	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Light : Behaviour
	{
	}

	public class Material : Object
	{
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Canvas : Behaviour
	{
	}
}

// Stand-in for Unity's AudioSource, AudioClip and ParticleSystem (the engine is not available here).
// Nothing is heard or drawn; the state is kept.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float minDistance = 1f;
		public float maxDistance = 500f;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>
		/// As in Unity, an enabled source with a clip starts playing when its object becomes active.
		/// </summary>
		internal void Activate()
		{
			if (playOnAwake && enabled && clip != null) Play();
		}
	}

	public class ParticleSystem : Component
	{
		internal bool emissionEnabled = true;

		public EmissionModule emission { get { return new EmissionModule(this); } }

		/// <summary>
		/// A view of its system's emission: setting enabled changes the system.
		/// </summary>
		public struct EmissionModule
		{
			readonly ParticleSystem system;

			internal EmissionModule(ParticleSystem system) { this.system = system; }

			public bool enabled
			{
				get { return system.emissionEnabled; }
				set { system.emissionEnabled = value; }
			}
		}
	}
}

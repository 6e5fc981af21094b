// Stand-in for the game engine: sound clips, sources and the listener. Nothing is played: a clip
// heard prints "sound NAME", a track started prints "music NAME".
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string nome, float duracao)
		{
			name = nome;
			length = duracao;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float fim = -1;

		public bool isPlaying
		{
			get { return Motor.tempoAudio < fim; }
		}

		public void Play()
		{
			fim = Motor.tempoAudio + clip.length;
			Motor.Saida("music " + clip.name);
		}

		public void Stop()
		{
			fim = -1;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 posicao, float volume)
		{
			if (!AudioListener.pause && AudioListener.volume > 0)
			{
				Motor.Saida("sound " + clip.name);
			}
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class Camera : Behaviour
	{
		public static Camera main = new Camera();
		public Transform transform = new Transform();
	}
}

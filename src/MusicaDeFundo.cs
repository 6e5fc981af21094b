/*
 * Keeps background music playing across scene loads. Awake adds a listener and a source only when
 * the scene has no AudioSource. FixedUpdate starts the next clip, wrapping to the first, whenever
 * a clip ends while SomOnOff.on is true.
 */
using UnityEngine;

public class MusicaDeFundo : MonoBehaviour 
{
	public AudioClip[] musicas = new AudioClip[0];

	int indexAtual = 0;
	
	AudioSource musicaFundo = null; 
	
	void Awake () 
	{
		DontDestroyOnLoad(this);
		
		AudioSource[] sounds = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		if(sounds.Length == 0 && musicaFundo == null && musicas.Length > 0)
		{
			gameObject.AddComponent<AudioListener>();
			musicaFundo = gameObject.AddComponent<AudioSource>();
            musicaFundo.volume = 0.2f;
			musicaFundo.clip = musicas[0];
			musicaFundo.Play();
		}
	}
	
	void FixedUpdate()
	{
		if(SomOnOff.on && musicaFundo != null && !musicaFundo.isPlaying)
		{
			musicaFundo.Stop();
			indexAtual++;
			if(indexAtual >= musicas.Length)
			{
				indexAtual = 0;
			}
			
			musicaFundo.clip = musicas[indexAtual];
			musicaFundo.Play();
		}
	}
}

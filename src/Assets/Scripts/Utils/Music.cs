using UnityEngine;

public class Music : MonoBehaviour
{
	public enum Type { Main }

	public AudioSource audioSource;
	public AudioClip[] musicClips;
	public static Music instance;

	void Awake()
	{
		instance = this;
	}

	public void Play(Type type)
	{
		audioSource.clip = musicClips[(int)type];
		audioSource.Play();
	}

	public void Stop()
	{
		audioSource.Stop();
	}
}

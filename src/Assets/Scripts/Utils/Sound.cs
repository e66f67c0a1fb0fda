using UnityEngine;

public class Sound : MonoBehaviour
{
	public enum Button { Default }
	public enum Others { Fail, Win, Push, HitDiamond, HitItems, CannonShoot, Rotate, HitGround }

	public AudioSource audioSource;
	public AudioClip[] buttonClips, otherClips;
	public static Sound instance;

	void Awake()
	{
		instance = this;
	}

	public void PlayButton(Button type)
	{
		audioSource.PlayOneShot(buttonClips[(int)type]);
	}

	public void Play(Others type, float volume = 1)
	{
		audioSource.PlayOneShot(otherClips[(int)type], volume);
	}
}

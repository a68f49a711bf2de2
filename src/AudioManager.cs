using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager INSTANCE;

	public AudioSource audioMgr;

	void Awake()
	{
		INSTANCE = this;
	}

	/// <summary>
	/// Plays the clip at Resources/Sound/name, such as "UI/button1".
	/// </summary>
	public void Play(string name)
	{
		AudioClip clip = Resources.Load("Sound/" + name, typeof(AudioClip)) as AudioClip;
		if (clip != null)
		{
			audioMgr.PlayOneShot(clip);
		}
		else
		{
			Debug.LogError("Sound Not Exist : " + name);
		}
	}
}

using UnityEngine;

public class SoundManager : MonoSingleton<SoundManager>
{
	[SerializeField] private AudioSource BGMSource;
	[SerializeField] private AudioSource FxSource;
	/// <summary>
	/// One clip a Sound_BGM value, in its order.
	/// </summary>
	[SerializeField] private AudioClip[] BGMClips;
	/// <summary>
	/// One clip a Sound_Fx value, in its order.
	/// </summary>
	[SerializeField] private AudioClip[] FxClips;

	public void PlayBGM(Sound_BGM _eBGM)
	{
		BGMSource.clip = BGMClips[(int)_eBGM];
		BGMSource.loop = true;
		BGMSource.Play();
	}

	public void PlayFx(Sound_Fx _eFx)
	{
		FxSource.PlayOneShot(FxClips[(int)_eFx]);
	}
}

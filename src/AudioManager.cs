using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager I = null;


	[HideInInspector]
	public bool VolumeIs { get; private set; }


	void OnEnable() {
		I = this;
		DontDestroyOnLoad (this);

		// Clearing noaudio on every enable makes the clip components set their volume back to 1 on
		// the next frame, so sound starts unmuted.
		PlayerPrefsX.SetBool ("noaudio", false);
	}

	// Fades audio.
	public void FadeInAudios(params VolumeTween[] audios) {
		foreach (VolumeTween audio in audios) {
			audio.FadeAudioIn(0.1f);
		}
	}

	// Fades audio.
	public void FadeOutAudios(params VolumeTween[] audios) {
		foreach (VolumeTween audio in audios) {
			audio.FadeAudioOut(0.1f);
		}
	}	

	// Fades audio.
	public void FadeInAudiosToVolume(float targetVolume, params VolumeTween[] audios) {
		foreach (VolumeTween audio in audios) {
			audio.FadeAudioToVolume(targetVolume, 0.1f);
		}
	}

	public void FadeOutAudioWithTime(VolumeTween audio, float fadeTime) {
		audio.FadeAudioOutWithTime(fadeTime);
	}

	public void FadeInAudioWithTime(VolumeTween audio, float fadeTime) {
		audio.FadeAudioInWithTime(fadeTime);
	}

	
	// Fades out every audio using the default transition speed of 0.1 seconds.
	public void FadeOutAllAudios() {
		VolumeTween[] allVolumes = FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[];
		foreach (VolumeTween vt in allVolumes) {
			vt.FadeAudioOut(0.1f);
		}
	}

	/// <summary>
	/// Same as FadeInAudios: each source restarts and fades from 0 over 0.1 seconds.
	/// </summary>
	public void PlayAudios(params VolumeTween[] audios) {
		foreach (VolumeTween audio in audios) {
			audio.FadeAudioIn(0.1f);
		}
	}


	public void FadeInAllAudios() {
		VolumeTween[] allVolumes = FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[];
		foreach (VolumeTween vt in allVolumes) {
			vt.FadeAudioIn(0.1f);
		}
	}

	public void EnableAllAudios() {
		VolumeTween[] allVolumes = FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[];
		foreach (VolumeTween vt in allVolumes) {
			vt.EnableAudio();
		}
	} 

	public void DisableAllAudios() {
		VolumeTween[] allVolumes = FindObjectsOfType(typeof(VolumeTween)) as VolumeTween[];
		foreach (VolumeTween vt in allVolumes) {
			vt.DisableAudio();
		}
	}
}

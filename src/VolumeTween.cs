using UnityEngine;

/// <summary>
/// Drives an AudioSource's volume through an NGUI TweenVolume on the same object; both must be
/// present, since Awake looks them up.
/// </summary>
public class VolumeTween : MonoBehaviour {

	// The speed this volume transitions to the target volume.
	private const float TRANSITION_SPEED = 0.1f;
	
	private AudioSource _audioSource;
	private TweenVolume _tv;

	public bool IsVolume {
		// Reads the tween's current value, not the AudioSource volume.
		get { return (_tv.value > 0); }
	}

	public float Volume {
		get { return _audioSource.volume;}
		set { _audioSource.volume = value;}
	}

	
	void Awake() {
		_audioSource = GetComponent<AudioSource>();
		_tv = GetComponent<TweenVolume>();

        Volume = 1f;
	}
	
	// Returns true if this volume's audio is playing, false otherwise.
	public bool CheckPlayingAudio() {
		return _audioSource.isPlaying;
	}

	// Forces the volume to the given value.
	public void SetVolume(float vol) {
		StopIfRunning();
		_audioSource.volume = vol;
	}

	// Fades to the specified volume using the specified transition speed of seconds.
	public void FadeAudioToVolume(float targetVolume, float time = TRANSITION_SPEED) {
		// The source is enabled first so Play below can start it; the tween runs from the current
		// volume to targetVolume over time seconds.
		_audioSource.enabled = true;
		StopIfRunning();
		_tv.from = Volume;
		_tv.to = targetVolume;
		UITweener.Begin<TweenVolume>(gameObject, time);

		_audioSource.Play();
	}
	
	// Fades in using the current default transition speed of 0.1 seconds.
	public void FadeAudioIn(float time = TRANSITION_SPEED) {
		StopIfRunning();
		_audioSource.enabled = true;
		_tv.from = 0;
		// Fades to 1 only if the volume was above zero, so a muted source stays silent: volume 0.4
		// fades 0 to 1, volume 0 stays 0.
		_tv.to = Volume > 0 ? 1 : 0;
		UITweener.Begin<TweenVolume>(gameObject, time);

		_audioSource.Play();
	}
	
	// Fades out using the specified transition speed of seconds.
	public void FadeAudioOut(float time = TRANSITION_SPEED) {
		StopIfRunning();
		_audioSource.enabled = true;
		_tv.from = Volume;
		_tv.to = 0;
		UITweener.Begin<TweenVolume>(gameObject, time);
		
		if (!_audioSource.isPlaying) _audioSource.Play();
	}	
	
	// Fades out using the specified transition speed of seconds.
	public void FadeAudioOutWithTime(float time) {
		StopIfRunning();
		_audioSource.enabled = true;
		_tv.from = Volume;
		_tv.to = 0;
		UITweener.Begin<TweenVolume>(gameObject, time);
		
		if (!_audioSource.isPlaying) _audioSource.Play();
	}	
	
	// Fades in using the specified transition speed of seconds.
	public void FadeAudioInWithTime(float time) {

		StopIfRunning();
		_audioSource.enabled = true;
		_tv.from = 0;
		_tv.to = Volume > 0 ? 1 : 0;
		UITweener.Begin<TweenVolume>(gameObject, time);
		
		_audioSource.Play();
	}

	// Sets the volume to zero and then fades it back in; a muted source stays silent.
	public void FadeAudioOutIn() {
		float volume = Volume;
		SetVolume(0);
		FadeAudioToVolume(volume > 0 ? 1 : 0, TRANSITION_SPEED);
	}
	
	// Unmutes the audio.
	public void EnableAudio() {
		Volume = 1;
	}
	
	// Mutes the audio.
	public void DisableAudio() {
		Volume = 0;
	}
	
	public void PlayAudio() {
		_audioSource.Play ();
	}
	
	private void StopIfRunning() {
		if (_tv != null) {
			_tv.enabled = false;
		}
	}
}

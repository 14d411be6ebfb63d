using UnityEngine;
using Xunit;

// Audio and mute.
public class AudioTests : SceneTest
{
    /// <summary>
    /// Adds an AudioSource, then a TweenVolume switched off right after adding, and last the
    /// VolumeTween that is returned. Per the Behaviour stub, the TweenVolume's OnEnable has already
    /// run on this active object, and OnDisable follows.
    /// </summary>
    private static VolumeTween Audio(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<AudioSource>();
        go.AddComponent<TweenVolume>().enabled = false;
        return go.AddComponent<VolumeTween>();
    }

    private static AudioSource Source(VolumeTween audio) { return audio.GetComponent<AudioSource>(); }

    [Fact]
    public void TheToggleMutesAndUnmutesEveryClipAndSavesTheFlag()
    {
        // The flag is set before BuildKept and must read false after it, so building the scene
        // resets it and the test starts unmuted.
        PlayerPrefsX.SetBool("noaudio", true);
        Scenes.BuildKept();
        Assert.False(PlayerPrefsX.GetBool("noaudio"));
        GameObject toggleObject = new GameObject("VolumeOnOff");
        toggleObject.AddComponent<UIWidget>();
        C_HUDVolumeOnOff toggle = toggleObject.AddComponent<C_HUDVolumeOnOff>();
        toggle.offSprite = new GameObject("Off");
        AudioManager.I.FadeInAudios(A_CLIPMenu.I.VT);
        Run(0.12f);
        Assert.False(toggle.offSprite.activeSelf);

        // Muting must set the flag, show offSprite and drop the menu clip to 0 at once; the Run
        // after it checks that all three clips stay silent.
        toggle.ToggleAudioVolume();
        Assert.True(PlayerPrefsX.GetBool("noaudio") && toggle.offSprite.activeSelf);
        Assert.Equal(0f, A_CLIPMenu.I.VT.Volume);
        Run(0.12f);
        Assert.Equal(0f, A_CLIPMenu.I.VT.Volume + A_CLIPButton.I.VT.Volume + A_CLIPStats.I.VT.Volume);

        toggle.ToggleAudioVolume();
        Run(0.12f);
        Assert.False(PlayerPrefsX.GetBool("noaudio") || toggle.offSprite.activeSelf);
        Assert.Equal(1f, A_CLIPMenu.I.VT.Volume);
        Assert.True(A_CLIPMenu.I.VT.CheckPlayingAudio());
    }

    [Fact]
    public void TheToggleShowsTheSavedFlagAtStart()
    {
        Scenes.BuildKept();
        // Here the flag is set after BuildKept, so it survives, and the toggle is expected to read
        // it on the first Run.
        PlayerPrefsX.SetBool("noaudio", true);
        GameObject toggleObject = new GameObject("VolumeOnOff");
        toggleObject.AddComponent<UIWidget>();
        C_HUDVolumeOnOff toggle = toggleObject.AddComponent<C_HUDVolumeOnOff>();
        toggle.offSprite = new GameObject("Off");
        Run(0.02f);
        Assert.True(toggle.offSprite.activeSelf && toggle.toggle);
    }

    [Fact]
    public void FadesPlayAndMoveTheVolumeOverTheirTimeAndAFadeToZeroStops()
    {
        VolumeTween audio = Audio("Music");
        // The AudioSource is switched off first, yet PlayAudios must still report the audio as
        // playing.
        Source(audio).enabled = false;
        new GameObject("AudioManager").AddComponent<AudioManager>().PlayAudios(audio);
        Assert.True(audio.CheckPlayingAudio());
        // The expected 0.6 after 0.06 s and 1 after 0.12 s fit a fade rising by 10 per second and
        // capped at 1.
        Run(0.06f);
        Assert.Equal(0.6f, audio.Volume, 3);
        Run(0.06f);
        Assert.Equal(1f, audio.Volume);

        AudioManager.I.FadeInAudiosToVolume(0.4f, audio);
        Run(0.12f);
        Assert.Equal(0.4f, audio.Volume, 5);
        // From 0.4 over 1 s the fade loses 0.4 per second: 0.2 at 0.5 s, then 0 by 1.02 s, where
        // playing must stop.
        AudioManager.I.FadeOutAudioWithTime(audio, 1f);
        Run(0.5f);
        Assert.Equal(0.2f, audio.Volume, 3);
        Run(0.52f);
        Assert.Equal(0f, audio.Volume);
        Assert.False(audio.CheckPlayingAudio());

        // A timed fade-in on the stopped audio is expected to leave it silent and stopped.
        AudioManager.I.FadeInAudioWithTime(audio, 1f);
        Run(1.02f);
        Assert.Equal(0f, audio.Volume);
        Assert.False(audio.CheckPlayingAudio());
    }

    [Fact]
    public void SetVolumeStopsARunningFade()
    {
        VolumeTween audio = Audio("Music");
        new GameObject("AudioManager").AddComponent<AudioManager>().FadeOutAudios(audio);
        Run(0.04f);
        // Early in the fade-out, SetVolume must pin the volume at 0.7 for the rest of the run and
        // keep the audio playing.
        audio.SetVolume(0.7f);
        Run(0.2f);
        Assert.Equal(0.7f, audio.Volume);
        Assert.True(audio.CheckPlayingAudio());
        audio.FadeAudioOutIn();
        Run(0.12f);
        Assert.Equal(1f, audio.Volume);
    }

    [Fact]
    public void AllAudioCallsReachEveryVolumeTweenOfTheScene()
    {
        VolumeTween first = Audio("First"), second = Audio("Second");
        AudioManager manager = new GameObject("AudioManager").AddComponent<AudioManager>();
        manager.DisableAllAudios();
        Assert.Equal(0f, first.Volume + second.Volume);
        manager.EnableAllAudios();
        // Each of the two volumes is expected back at 1, giving a sum of 2.
        Assert.Equal(2f, first.Volume + second.Volume);
        manager.FadeInAllAudios();
        Run(0.12f);
        Assert.True(first.CheckPlayingAudio() && second.CheckPlayingAudio());
        manager.FadeOutAllAudios();
        Run(0.12f);
        Assert.False(first.CheckPlayingAudio() || second.CheckPlayingAudio());
        Assert.False(first.IsVolume || second.IsVolume);
    }
}

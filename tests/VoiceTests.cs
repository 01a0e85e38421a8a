/*
 * Checks the voice code: microphone samples played back unchanged through the loopback, a settings
 * byte applied to a USpeaker, and USpeakAudioManager reusing stopped audio sources.
 */
using System.Linq;
using RalriVel.USpeak.Core;
using UnityEngine;
using Xunit;

public class VoiceTests
{
	[Fact]
	public void MicrophoneSamplesComeBackThroughTheLoopback()
	{
		System.Random random = new System.Random(1);
		// Uses 1600 random 16-bit samples from a fixed seed, given to the stub microphone before
		// the start so the first frames capture them.
		short[] heard = Enumerable.Range(0, 1600).Select(i => (short)random.Next(-32768, 32768)).ToArray();
		Microphone.Hear(heard);
		AudioSource.played.Clear();
		try{
			Game.Start();
			// Runs frames until the played clips hold as many samples as were heard, with a cap of
			// 50 frames.
			for(int i = 0; i < 50 && AudioSource.played.Sum(clip => clip.samples) < heard.Length; i++){
				Game.Do("");
			}
		}finally{
			// Empties the microphone even if the start throws, so later tests hear nothing.
			Microphone.Hear(new short[0]);
		}
		float[] back = AudioSource.played.SelectMany(clip => {
			float[] data = new float[clip.samples];
			clip.GetData(data, 0);
			return data;
		}).ToArray();
		// Each sample must come back in order as sample / 32768; for example, -32768 comes back as
		// -1.
		Assert.Equal(heard.Select(sample => sample / 32768f), back);
	}

	[Fact]
	public void SettingsByteSetsBandAnd3D()
	{
		Game.Start();
		Game.Find<LocalUSpeakSender>("Voice").USpeakInitializeSettings(new USpeakSettingsData { bandMode = BandMode.Wide, Is3D = true }.ToByte());
		USpeaker speaker = USpeaker.Get(GameObject.Find("Voice"));
		Assert.Equal(BandMode.Wide, speaker.settings.bandMode);
		Assert.True(speaker.settings.Is3D);
	}

	[Fact]
	public void AudioManagerReusesStoppedSources()
	{
		Game.Start();
		AudioClip clip = AudioClip.Create("test", 8000, 1, 8000, false, false);
		USpeakAudioManager.PlayClipAtPoint(clip, new Vector3(), 0);
		USpeakAudioManager.PlayClipAtPoint(clip, new Vector3(), 0);
		AudioSource[] sources = Player.objects.Select(o => o.GetComponent(typeof(AudioSource)) as AudioSource).Where(s => s != null).ToArray();
		Assert.Equal(2, sources.Length);
		Assert.All(sources, s => Assert.True(s.isPlaying));
		USpeakAudioManager.StopAll();
		Assert.All(sources, s => Assert.False(s.isPlaying));
		// After StopAll a third play reuses a stopped source, so there are still only two objects
		// with an AudioSource.
		USpeakAudioManager.PlayClipAtPoint(clip, new Vector3(), 0);
		Assert.Equal(2, Player.objects.Count(o => o.GetComponent(typeof(AudioSource)) != null));
	}
}

// Stand-in for Unity's audio (not Unity): clips, sources that print what they play, and a microphone that
// hears the samples the start gives it (the --mic file) at their real pace, and nothing without them.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] data;
		public int frequency;

		public int samples
		{
			get { return data.Length; }
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { data = new float[lengthSamples], frequency = frequency };
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			for(int i = 0; i < data.Length; i++){
				this.data[(offsetSamples + i) % samples] = data[i];
			}
			return true;
		}

		public bool GetData(float[] data, int offsetSamples)
		{
			for(int i = 0; i < data.Length; i++){
				data[i] = this.data[(offsetSamples + i) % samples];
			}
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		// Every clip played, in order: what a listener would have heard.
		public static List<AudioClip> played = new List<AudioClip>();
		public AudioClip clip;
		public float pan;
		float playingUntil;

		public bool isPlaying
		{
			get { return Time.time < playingUntil; }
		}

		public void Play(ulong delay)
		{
			Console.WriteLine("AudioSource plays " + clip.samples + " samples at " + clip.frequency + " Hz");
			playingUntil = Time.time + (float)clip.samples / clip.frequency;
			played.Add(clip);
		}

		public void Stop()
		{
			playingUntil = 0;
		}
	}

	public class Microphone
	{
		static short[] heard = new short[0];
		static AudioClip recording;
		static Stopwatch clock;
		static int written;

		// What the microphone hears from the start of a recording: 16-bit samples at the recording's rate.
		public static void Hear(short[] samples)
		{
			heard = samples;
		}

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			clock = Stopwatch.StartNew();
			written = 0;
			return recording;
		}

		public static int GetPosition(string deviceName)
		{
			int now = (int)Math.Min(heard.Length, clock.Elapsed.TotalSeconds * recording.frequency);
			for(; written < now; written++){
				recording.data[written % recording.samples] = heard[written] / 32768f;
			}
			return written % recording.samples;
		}
	}
}

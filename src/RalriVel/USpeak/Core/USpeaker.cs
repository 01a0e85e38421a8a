/*
 * Records the microphone into a looping clip, packs each frame's new samples as 16-bit PCM frames
 * for a sibling speech data handler, and plays received frames back as clips. Start must come
 * before Update, because it creates the recording that Update reads and sends the packed settings
 * to the handler. The band mode sets 8000 or 16000 Hz for both recording and playback. An optional
 * talk controller can hold back sending, but the read position still moves on, so held-back audio
 * is skipped.
 */
using UnityEngine;
using RalriVel.USpeak.Codec;
using RalriVel.USpeak.Interface;

namespace RalriVel.USpeak.Core {
	public class USpeaker : MonoBehaviour {
		public USpeakSettingsData settings = new USpeakSettingsData();
		ICodec codec = new PCM16Codec();
		AudioClip recording;
		int lastReadPos;

		public static USpeaker Get (Object source) {
			if (source is GameObject) {
				return (source as GameObject).GetComponent(typeof(USpeaker)) as USpeaker;
			}
			return (source as Component).GetComponent(typeof(USpeaker)) as USpeaker;
		}

		int Frequency {
			get { return settings.bandMode == BandMode.Narrow ? 8000 : 16000; }
		}

		ISpeechDataHandler Handler {
			get { return GetComponent(typeof(ISpeechDataHandler)) as ISpeechDataHandler; }
		}

		void Start () {
			recording = Microphone.Start(null, true, 10, Frequency);
			Handler.USpeakInitializeSettings(settings.ToByte());
		}

		void Update () {
			int pos = Microphone.GetPosition(null);
			if (pos == lastReadPos) {
				return;
			}
			// This is the distance from the last read to the write position around the ring. With
			// a 10-second 8000 Hz clip of 80000 samples, lastReadPos 79000 and pos 1000 give 2000
			// samples, read across the wrap.
			float[] data = new float[(pos - lastReadPos + recording.samples) % recording.samples];
			recording.GetData(data, lastReadPos);
			lastReadPos = pos;

			IUSpeakTalkController talkController = GetComponent(typeof(IUSpeakTalkController)) as IUSpeakTalkController;
			if (talkController != null && !talkController.ShouldSend()) {
				return;
			}

			short[] pcm = new short[data.Length];
			for (int i = 0; i < data.Length; i++) {
				// Floats in [-1,1] are scaled to shorts; clamping turns 1.0, which scales to
				// 32768, into 32767.
				pcm[i] = (short)Mathf.Clamp(data[i] * 32768f, -32768f, 32767f);
			}
			USpeakFrameContainer frame = new USpeakFrameContainer();
			frame.Samples = (ushort)pcm.Length;
			frame.encodedData = codec.Encode(pcm);
			Handler.USpeakOnSerializeAudio(frame.ToByteArray());
		}

		public void ReceiveAudio (byte[] data) {
			USpeakFrameContainer frame = new USpeakFrameContainer();
			frame.LoadFrom(data);
			short[] pcm = codec.Decode(frame.encodedData);
			float[] samples = new float[frame.Samples];
			for (int i = 0; i < samples.Length; i++) {
				samples[i] = pcm[i] / 32768f;
			}

			AudioClip clip = AudioClip.Create("USpeak", samples.Length, 1, Frequency, settings.Is3D, false);
			clip.SetData(samples, 0);
			USpeakAudioManager.PlayClipAtPoint(clip, transform.position, 0, settings.Is3D);
		}

		public void InitializeSettings (int data) {
			settings = new USpeakSettingsData((byte)data);
		}
	}
}

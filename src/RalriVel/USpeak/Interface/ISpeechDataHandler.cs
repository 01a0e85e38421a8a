/*
 * Receiver for serialized audio bytes and for settings packed in an int.
 */
namespace RalriVel.USpeak.Interface {
	public interface ISpeechDataHandler {
		void USpeakOnSerializeAudio(byte[] data);
		void USpeakInitializeSettings(int data);
	}
}

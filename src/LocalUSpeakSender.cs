/*
 * Loops speech data back locally: serialized audio and settings integers go straight to
 * USpeaker.Get(this).
 */
using UnityEngine;
using RalriVel.USpeak.Core;
using RalriVel.USpeak.Interface;

public class LocalUSpeakSender : MonoBehaviour, ISpeechDataHandler {
	public void USpeakOnSerializeAudio(byte[] data) {
		USpeaker.Get(this).ReceiveAudio(data);
	}
	
	public void USpeakInitializeSettings(int data) {
		USpeaker.Get(this).InitializeSettings(data);
	}
}

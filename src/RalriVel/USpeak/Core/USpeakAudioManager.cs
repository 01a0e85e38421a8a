/*
 * Plays clips through a static pool of AudioSources on hidden GameObjects. It reuses any source
 * that is not playing and creates a new one only when all are busy. Destroyed entries are pruned
 * before each search, and StopAll stops every pooled source.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalriVel.USpeak.Core {
	public class USpeakAudioManager {
		static List<AudioSource> audioPool = new List<AudioSource>();

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, ulong delay, bool calcPan = false) {
			AudioSource audioSource = GetAudioSource();
			audioSource.transform.position = position;
			audioSource.clip = clip;
			
			if (calcPan) {
				// Needs Camera.main. Pan is the dot product of the camera's right direction and
				// the direction to the source. With the camera facing +Z, Cross(forward, up) is
				// (-1,0,0), so a source on +X gives a dot of -1, which is negated to a pan of 1,
				// fully right.
				audioSource.pan = -Vector3.Dot( Vector3.Cross(Camera.main.transform.forward, Vector3.up).normalized, (position - Camera.main.transform.position).normalized);
			}
			
			audioSource.Play(delay);
		}
		
		public static void StopAll() {
			foreach (AudioSource audioSource in audioPool) {
				audioSource.Stop();
			}
		}
		
		static AudioSource GetAudioSource () {
			AudioSource audioSource = FindInactiveAudioFromPool();
			
			// If not found create a new one
			if (audioSource == null) {
				GameObject gameObj = new GameObject();
				gameObj.hideFlags = HideFlags.HideInHierarchy;
				
				audioSource = gameObj.AddComponent<AudioSource>();
				
				audioPool.Add(audioSource);
			}
			
			return audioSource;
		}
		
		static AudioSource FindInactiveAudioFromPool () {
			Cleanup();
			
			foreach (AudioSource audioSource in audioPool) {
				if (!audioSource.isPlaying) {
					return audioSource;
				}
			}
			
			return null;
		}
		
		static void Cleanup () {
			for (int i = 0; i < audioPool.Count; i++ ) {
				// Unity's == treats destroyed objects as null, and i-- re-checks the element that
				// shifted down into this slot.
				if (audioPool[i] == null) {
					audioPool.RemoveAt(i);
					i--;
				}
			}
		}
	}
}

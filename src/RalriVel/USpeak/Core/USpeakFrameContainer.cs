/*
 * Packs one encoded audio frame as a 4-byte length, a 2-byte sample count, then the encoded bytes,
 * in BitConverter's machine byte order. LoadFrom reads the same layout, so 10 encoded bytes make a
 * 16-byte array.
 */
using System;

namespace RalriVel.USpeak.Core {
	public struct USpeakFrameContainer {
		public ushort Samples;
		public byte[] encodedData;
		
		public void LoadFrom(byte[] source) {
			int length = BitConverter.ToInt32(source, 0);
			Samples = BitConverter.ToUInt16(source, 4);
			encodedData = new byte[length];
			Array.Copy(source, 6, encodedData, 0, length);
		}
		
		public byte[] ToByteArray() {
			byte[] data = new byte[6 + encodedData.Length];
			BitConverter.GetBytes(encodedData.Length).CopyTo(data, 0);
			byte[] s = BitConverter.GetBytes(Samples);
			Array.Copy(s, 0, data, 4, 2);
			
			for (int i = 0; i < encodedData.Length; i++) {
				data[i + 6] = encodedData[i];
			}
			
			return data;
		}
	}
}

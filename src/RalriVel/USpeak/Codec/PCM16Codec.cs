/*
 * Turns 16-bit samples into raw bytes and back by copying memory, two bytes a sample in the
 * machine's byte order.
 */
using System;

namespace RalriVel.USpeak.Codec {
	public class PCM16Codec : ICodec {
		public byte[] Encode (short[] data) {
			byte[] encoded = new byte[data.Length * 2];
			Buffer.BlockCopy(data, 0, encoded, 0, encoded.Length);
			return encoded;
		}

		public short[] Decode (byte[] data) {
			// An odd trailing byte is dropped: 5 bytes decode to 2 samples.
			short[] decoded = new short[data.Length / 2];
			Buffer.BlockCopy(data, 0, decoded, 0, decoded.Length * 2);
			return decoded;
		}
	}
}

/*
 * Contract for a codec that turns 16-bit sample arrays into bytes and back.
 */
namespace RalriVel.USpeak.Codec {
	public interface ICodec {
		byte[] Encode (short[] data);

		short[] Decode (byte[] data);
	}
}

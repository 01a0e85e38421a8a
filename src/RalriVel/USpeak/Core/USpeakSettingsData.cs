/*
 * Packs voice settings into one byte: bit 0x01 means Is3D, and bit 0x04 set means narrow band
 * while clear means wide. A 3D narrow setting is therefore 0x05, and the byte constructor reverses
 * ToByte.
 */
namespace RalriVel.USpeak.Core {
	public class USpeakSettingsData {
		public BandMode bandMode;
		public bool Is3D;
		
		public USpeakSettingsData() {
			bandMode = BandMode.Narrow;
			Is3D = false;
		}
		
		public USpeakSettingsData(byte src) {
			if ((src & 0x01) == 0x01) {
				Is3D = true;
			} else {
				Is3D = false;
			}
			
			if ((src & 0x04) == 0x04) {
				bandMode = BandMode.Narrow;
			} else {
				bandMode = BandMode.Wide;
			}
		}
		
		public byte ToByte() {
			byte data = 0;
			
			if (Is3D) {
				data |= 0x01;
			}
			if (bandMode == BandMode.Narrow) {
				data |= 0x04;
			}
			
			return data;
		}
	}
}

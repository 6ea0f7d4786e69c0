/*
 * Static helpers for the AP protocol: they turn colon-separated hex MAC text into bytes or a fixed
 * five-group form, map a signed RSSI reading onto 0..255, and convert between button names, a
 * bitmask of button flags and the label shown for a single button. The mask constants and the text
 * constants form matching pairs, and GetButtonValues and GetButtonText translate through them in
 * opposite directions.
 */
using RenleVia.Ixnetec.PendoBtap;
using System.Linq;
using RenleVia.Wacom.PendoBtap;

namespace RenleVia.Ixnetec.PendoApV2 {
	public class PendoApV2Utils {
		/// <summary>
		/// Each button value is a distinct power of two, so several pressed buttons combine into
		/// one int with bitwise OR.
		/// </summary>
		public const int BUTTON_VALUE_FALSE = 1;
		public const int BUTTON_VALUE_TRUE = 2;
		public const int BUTTON_VALUE_A = 4;
		public const int BUTTON_VALUE_B = 8;
		public const int BUTTON_VALUE_C = 16;
		public const int BUTTON_VALUE_D = 32;
		public const int BUTTON_VALUE_E = 64;
		public const int BUTTON_VALUE_F = 128;
		public const int BUTTON_VALUE_G = 256;
		public const int BUTTON_VALUE_OK = 512;
		public const int BUTTON_VALUE_NEXT = 1024;
		public const int BUTTON_VALUE_PREV = 2048;

		/// <summary>
		/// One-character labels paired with the values above. OK, Next and Prev show as "O", "N"
		/// and "P".
		/// </summary>
		public const string BUTTON_TEXT_FALSE = "×";
		public const string BUTTON_TEXT_TRUE = "√";
		public const string BUTTON_TEXT_A = "A";
		public const string BUTTON_TEXT_B = "B";
		public const string BUTTON_TEXT_C = "C";
		public const string BUTTON_TEXT_D = "D";
		public const string BUTTON_TEXT_E = "E";
		public const string BUTTON_TEXT_F = "F";
		public const string BUTTON_TEXT_G = "G";
		public const string BUTTON_TEXT_OK = "O";
		public const string BUTTON_TEXT_NEXT = "N";
		public const string BUTTON_TEXT_PREV = "P";

		/// <summary>
		/// Normalises first and then splits the result, so this always yields exactly five bytes.
		/// For example, "a:1b:2c:3d:4e" becomes { 0x0A, 0x1B, 0x2C, 0x3D, 0x4E }.
		/// </summary>
		public static byte[] GetMacAddrData(string macAddr) {
			return NormalizeMacAddr(macAddr).Split(':').Select(s => ParseHexByte(s)).ToArray();
		}

		/// <summary>
		/// 格式化MAC地址
		/// </summary>
		/// <returns>11:22:33:44:55</returns>
		public static string NormalizeMacAddr(string macAddr) {
			if ( macAddr == null ) {
				return "";
			}

			// Every group must parse as hex in 0..FF, or byte.Parse throws. Fewer than five groups
			// makes the bytes[4] index throw, and groups after the fifth are parsed but left out
			// of the result.
			byte[] bytes = macAddr.Split(':').Select(s => ParseHexByte(s)).ToArray();
			// X2 pads each byte to two upper-case digits, so "a:1b:2c:3d:4e" comes out as
			// "0A:1B:2C:3D:4E".
			return string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}", bytes[0], bytes[1], bytes[2], bytes[3], bytes[4]).ToUpper();
		}

		/// <summary>
		/// Maps a signed byte-range reading into 0..255. For example, -40 gives (256 - 40) % 256 =
		/// 216, while 10 gives 266 % 256 = 10. This only holds for inputs from -256 to 255.
		/// </summary>
		public static int GetFixedRssi(int rssi) {
			return (256 + rssi) % 256;
		}

		/// <summary>
		/// Splits on comma, space, semicolon and pipe, then sets one bit per recognised name. Names
		/// are matched case-sensitively, unknown names are ignored, and a repeated name sets its
		/// bit only once. For example, "A,C|OK" gives 4 | 16 | 512 = 532.
		/// </summary>
		public static int GetButtonValues(string buttons) {
			int v = 0;
			// Whole button names, so "False" does not also count as F.
			string[] names = buttons.Split(new char[] { ',', ' ', ';', '|' }, System.StringSplitOptions.RemoveEmptyEntries);

			if ( names.Contains("False") ) {
				v |= BUTTON_VALUE_FALSE;
			}
			if ( names.Contains("True") ) {
				v |= BUTTON_VALUE_TRUE;
			}
			if ( names.Contains("A") ) {
				v |= BUTTON_VALUE_A;
			}
			if ( names.Contains("B") ) {
				v |= BUTTON_VALUE_B;
			}
			if ( names.Contains("C") ) {
				v |= BUTTON_VALUE_C;
			}
			if ( names.Contains("D") ) {
				v |= BUTTON_VALUE_D;
			}
			if ( names.Contains("E") ) {
				v |= BUTTON_VALUE_E;
			}
			if ( names.Contains("F") ) {
				v |= BUTTON_VALUE_F;
			}
			if ( names.Contains("G") ) {
				v |= BUTTON_VALUE_G;
			}
			if ( names.Contains("OK") ) {
				v |= BUTTON_VALUE_OK;
			}
			if ( names.Contains("Next") ) {
				v |= BUTTON_VALUE_NEXT;
			}
			if ( names.Contains("Prev") ) {
				v |= BUTTON_VALUE_PREV;
			}


			return v;
		}

		/// <summary>
		/// Only a value with exactly one button bit matches a case. A combined mask such as 532, or
		/// 0, falls to the default case and gets empty text.
		/// </summary>
		public static PendoButtonContent GetButtonText(int v) {
			switch ( v ) {
				case BUTTON_VALUE_FALSE:
					return new PendoButtonContent(BUTTON_TEXT_FALSE, BUTTON_TEXT_FALSE);
				case BUTTON_VALUE_TRUE:
					return new PendoButtonContent(BUTTON_TEXT_TRUE, BUTTON_TEXT_TRUE);
				case BUTTON_VALUE_A:
					return new PendoButtonContent(BUTTON_TEXT_A, BUTTON_TEXT_A);
				case BUTTON_VALUE_B:
					return new PendoButtonContent(BUTTON_TEXT_B, BUTTON_TEXT_B);
				case BUTTON_VALUE_C:
					return new PendoButtonContent(BUTTON_TEXT_C, BUTTON_TEXT_C);
				case BUTTON_VALUE_D:
					return new PendoButtonContent(BUTTON_TEXT_D, BUTTON_TEXT_D);
				case BUTTON_VALUE_E:
					return new PendoButtonContent(BUTTON_TEXT_E, BUTTON_TEXT_E);
				case BUTTON_VALUE_F:
					return new PendoButtonContent(BUTTON_TEXT_F, BUTTON_TEXT_F);
				case BUTTON_VALUE_G:
					return new PendoButtonContent(BUTTON_TEXT_G, BUTTON_TEXT_G);
				case BUTTON_VALUE_OK:
					return new PendoButtonContent(BUTTON_TEXT_OK, BUTTON_TEXT_OK);
				case BUTTON_VALUE_NEXT:
					return new PendoButtonContent(BUTTON_TEXT_NEXT, BUTTON_TEXT_NEXT);
				case BUTTON_VALUE_PREV:
					return new PendoButtonContent(BUTTON_TEXT_PREV, BUTTON_TEXT_PREV);
				default:
					return new PendoButtonContent("", "");
			}
		}

		/// <summary>
		/// Parses one colon-separated group as hexadecimal. A "0x" prefix, non-hex characters or a
		/// value above FF throws.
		/// </summary>
		private static byte ParseHexByte(string s) {
			return byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
		}
	}
}

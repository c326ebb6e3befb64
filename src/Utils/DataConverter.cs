/*
 * Turns a string into its raw UTF-16 code units and back, two bytes per char in the machine's byte
 * order, with no text encoding step.
 */
using UnityEngine;
namespace Utils {
	public static class DataConverter {
		public static byte[] GetBytesFromString (string str) {
			byte[] bytes = new byte[str.Length * 2];
			System.Buffer.BlockCopy (str.ToCharArray (), 0, bytes, 0, bytes.Length);
			return bytes;
		}

		public static string GetStringFromBytes (byte[] bytes) {
			// An odd byte count makes BlockCopy throw, because it copies one byte more than the
			// char array holds.
			char[] chars = new char[bytes.Length / 2];
			System.Buffer.BlockCopy (bytes, 0, chars, 0, bytes.Length);
			return new string (chars);
		}
	}
}

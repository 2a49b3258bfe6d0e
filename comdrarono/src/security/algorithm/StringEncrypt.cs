/*
 * Scrambles and unscrambles strings by shifting each character one place along the fixed
 * StandCodeTable. encode moves each character forward and decode moves it back, wrapping at both
 * ends. Null input gives an empty string.
 */
using System;
using System.Text;

namespace com.drarono.security.algorithm {
    /// <summary>
    /// 暗号化、解読クラスです。
    /// </summary>
	public class StringEncrypt {
		private const string StandCodeTable = ">cjopRSdefghiT2b:3UV'<W1Xa;Z04!@#%^&vwB5Y6FGxyz79C$DEAH+=-[8]{IJ*(NO)_klmn}?KLM,qrstuPQ./";
		
		public StringEncrypt() {
		}

        public static string encode(string content) {
            return ToEncrypt001(content);
        }

        public static string decode(string content) {
            return FromEncrypt001(content);
        }

        private static string ToEncrypt001(string content) {
            StringBuilder	result = new StringBuilder();
			int				pos = 0;

			if (content != null) {
				for (int i = 0; i < content.Length; i++) {
					pos = StandCodeTable.IndexOf(content[i]);
					// The character at index 5 becomes the one at index 6. The last table
					// character wraps to index 0, and characters absent from the table also become
					// the one at index 0.
					if (pos >= 0 && pos != StandCodeTable.Length - 1) {
						result.Append(StandCodeTable[pos + 1]);
					} else {
						result.Append(StandCodeTable[0]);
					}
				}
			}

            return result.ToString();
        }

        private static string FromEncrypt001(string content) {
            StringBuilder result = new StringBuilder();
			int pos = 0;
			
			if (content != null) {
				for (int i = 0; i < content.Length; i++) {
					pos = StandCodeTable.IndexOf(content[i]);
					// Reverses the shift, with index 0 wrapping to the last character. Characters
					// that were not in the table therefore come back as the table's first
					// character, so only table characters round-trip.
					if (pos > 0) {
						result.Append(StandCodeTable[pos - 1]);
					} else {
						result.Append(StandCodeTable[StandCodeTable.Length - 1]);
					}
				}
			}
			return result.ToString();
        }
	}
}

/*
 * Encodes a string by XORing each character with a repeating key character and writing each result
 * as two uppercase hex digits; Decrypt parses those pairs and applies the same XOR to get the text
 * back.
 */
using System;

namespace Valraria.Wireless
{
    public class Encryptor
    {
        private static String CodeKey="ENCRYPTION_KEY_PLACEHOLDER";

        public static String Encrypt(String DataIn)
        {
            int count = 0;
            String FinalString = "";
            int CodeChar;
            String HexString = "";
            int HexOut, KeyChar;
            String TempString="";
            for (count = 1; count <= DataIn.Length; count++)
            {
                TempString = DataIn.Substring(count - 1, 1);
                HexOut = Convert.ToInt32(TempString.ToCharArray()[0]);
                // The key index is count modulo key length, so the first character uses key index
                // 1 and index 0 is used when count is a multiple of the length; Decrypt uses the
                // same indexing so the two match.
                int mod = count % CodeKey.Length;
                TempString = CodeKey.Substring(mod, 1);
                KeyChar = Convert.ToInt32(TempString.ToCharArray()[0]);
                CodeChar = (HexOut ^ KeyChar);
                HexString = Convert.ToString(CodeChar, 16).ToUpper();
                // For example, a result of 10 gives "A", which is padded to "0A".
                if (HexString.Length == 1) HexString = "0" + HexString;//Make sure to convert to 2 digit hex.
                FinalString += HexString;
            }
            return FinalString;
        }

        public static String Decrypt(String DataIn)
        {
            int count = 0;
            String FinalString = "";

            try
            {
                // Integer division drops a trailing odd digit, and a null input throws inside the
                // try, so an empty string is returned.
                for (count = 1; count <= DataIn.Length / 2; count++)
                {
                    int HexOut = hexStringValue(DataIn.Substring((2 * count) - 2, 2));
                    int KeyChar, mod;
                    mod = count % CodeKey.Length;
                    KeyChar = CodeKey.Substring(mod, 1).ToCharArray()[0];
                    FinalString += (char)(HexOut ^ KeyChar);
                }
            }
            catch (Exception e)
            {
                // Any failure is only written to the console, and whatever was decoded up to that
                // point is returned.
                Console.WriteLine("Exception " + e.ToString());
            }
            return FinalString;
        }

        private static int hexStringValue(String hexString)
        {
            // For example, "3F" gives 3 * 16 + 15 = 63.
            return hexValue(hexString.ToCharArray()[0]) * 16 + hexValue(hexString.ToCharArray()[1]);
        }

        private static int hexValue(char p)
        {
            switch (p)
            {
                case '0': return 0;
                case '1': return 1;
                case '2': return 2;
                case '3': return 3;
                case '4': return 4;
                case '5': return 5;
                case '6': return 6;
                case '7': return 7;
                case '8': return 8;
                case '9': return 9;
                case 'A':
                case 'a': return 10;
                case 'B':
                case 'b': return 11;
                case 'C':
                case 'c': return 12;
                case 'D':
                case 'd': return 13;
                case 'E':
                case 'e': return 14;
                case 'F':
                case 'f': return 15;
            }
            // A character that is not a hex digit gives -1, which goes into the arithmetic instead
            // of throwing.
            return -1;
        }
    }
}

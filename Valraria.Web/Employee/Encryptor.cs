/*
 * Encodes a string by XORing each character with a character of a fixed key and writing each
 * result as two uppercase hex digits. Decrypt reads the hex pairs back and XORs them with the same
 * key characters, which restores the input. Both methods pick the key character as the 1-based
 * position modulo the key length, so they must keep the same indexing for the XOR to cancel out.
 */
using System;

namespace Valraria.Employee
{
    public class Encryptor
    {
        private static string CodeKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static string Encrypt (string DataIn)
        {
            int index;
            String response = "";

            String totChar;
            int i;
            int nextValue;
            int j;
            String str;
            int total;
            String str2;

            // step through the string and seach each key value, returning its ascii equivalent
            for (index = 1; index <= DataIn.Length; index++)
            {
                str = DataIn.Substring(index - 1, 1);
                nextValue = Convert.ToInt32(str.ToCharArray()[0]); // nextValue is the next character in the string
                // to get value characters from key
                i = index % CodeKey.Length;

                str2 = CodeKey.Substring(i, 1);
                j = Convert.ToInt32(str2.ToCharArray()[0]);
                // netValue is already stored as a character. 
                total = nextValue ^ j;
                // Results below 16 get a leading zero, for example 0x7 becomes "07", because
                // Decrypt always reads two digits per character.
                totChar = Convert.ToString(total, 16).ToUpper();

                if ((totChar.Length == 1))
                {
                    totChar = "0" + totChar;
                }
                response = response + totChar;
            }
            return response;

        }


        public static string Decrypt (String DataIn)
        {
            int i;
            String response = "";

            try
            {
                // Reads Length / 2 pairs, so an odd trailing digit is ignored.
                for (i = 1; i <= (DataIn.Length / 2); i++)
                {
                    int tval;

                    tval = hexStringValue(DataIn.Substring((2 * i) - 2, 2));
                    int j;
                    // Uses the same position-modulo indexing as Encrypt, so XORing with the same
                    // key character restores the original.
                    j = CodeKey.Substring((i % CodeKey.Length), 1).ToCharArray()[0];

                    response = response + (char) (tval ^ j);
                }
            }
            catch (Exception ex)
            {
                // A failure is written to the console and the characters decoded so far are
                // returned; a null input yields an empty string.
                Console.WriteLine("Exception " + ex.ToString());
            }

            return response;
        }

        private static int hexStringValue (String hexString)
        {
            // Combines two hex digits into one value, so "4F" gives 4 × 16 + 15 = 79.
            return hexValue(hexString.ToCharArray()[0]) * 16 + hexValue(hexString.ToCharArray()[1]);
        }

        /// <summary>
        /// Accepts upper- and lower-case digits; any other character returns -1.
        /// </summary>
        private static int hexValue(char p)
        {
            switch (p)
            {
                case '0' : return 0;
                case '1' : return 1;
                case '2' : return 2;
                case '3' : return 3;
                case '4' : return 4;
                case '5' : return 5;
                case '6' : return 6;
                case '7' : return 7;
                case '8' : return 8;
                case '9' : return 9;
                case 'a' : return 10;
                case 'A' : return 10;
                case 'b' : return 11;
                case 'B' : return 11;
                case 'c' : return 12;
                case 'C' : return 12;
                case 'd' : return 13;
                case 'D' : return 13;
                case 'e' : return 14;
                case 'E' : return 14;
                case 'f' : return 15;
                case 'F' : return 15;
                default : return -1;
	        }
        }
    }
}

/*
 * Turns a string into hex text and back by XOR-ing each character's code with one character of the
 * static CodeKey, picked by the character's 1-based position modulo the key length. Encrypt writes
 * each result as two uppercase hex digits, or as "U" plus four digits when it exceeds 0xFF.
 * Decrypt reads those tokens back in the same order, so both sides need the same key and the same
 * position count. hexStringValue and hexValue parse the two-digit tokens for Decrypt.
 */
namespace BrileDor
{
    using System;

    public class Encryptor
    {
        private static string CodeKey = "CODE_KEY_PLACEHOLDER";

        public static string Encrypt(string DataIn)
        {
            int i;
            string tmp = "";
            int iChar;
            string hexChar = "";

            int ch;
            int iCodeKey;
            string sTmpChar = "";

            for (i = 1; i <= DataIn.Length; i++)
            {
                sTmpChar = DataIn.Substring(i - 1, 1);
                ch = Convert.ToInt32(sTmpChar.ToCharArray()[0]);

                // Position 1 takes key index 1; index 0 is used only when i is a multiple of the
                // key length.
                int index = i % CodeKey.Length;
                sTmpChar = CodeKey.Substring(index, 1);

                iCodeKey = Convert.ToInt32(sTmpChar.ToCharArray()[0]);
                iChar = ch ^ iCodeKey;
                // Example: 0x41 XOR 0x43 gives 2, written "02"; 0x3A9 XOR 0x43 gives 0x3EA,
                // written "U03EA".
                hexChar = Convert.ToString(iChar, 16).ToUpper();
                if (hexChar.Length == 1)
                {
                    hexChar = "0" + hexChar;
                }
                else if (hexChar.Length > 2) // beyond a pair: "U" and four digits, which Decrypt reads
                {
                    hexChar = "U" + hexChar.PadLeft(4, '0');
                }
                tmp += hexChar;
            }
            return (tmp);
        }

        public static string Decrypt(string DataIn)
        {
            int i;
            string tmp = "";
            int pos = 0;

            try
            {
                // i counts tokens, not characters, so each token gets the key index Encrypt used
                // for that position; a single trailing character is never read.
                for (i = 1; pos + 2 <= DataIn.Length; i++)
                {
                    // a pair, or "U" and four digits (see Encrypt)
                    int hexValue = DataIn[pos] == 'U' ? Convert.ToInt32(DataIn.Substring(pos + 1, 4), 16) : hexStringValue(DataIn.Substring(pos, 2));
                    pos += DataIn[pos] == 'U' ? 5 : 2;

                    int ikey;
                    int iCodeKey;

                    int index = i % CodeKey.Length;

                    iCodeKey = CodeKey.Substring(index, 1).ToCharArray()[0];

                    ikey = hexValue ^ iCodeKey;
                    tmp += (char)ikey;
                }
            }
            catch (Exception ee)
            {
                // A token cut short, such as "U" with fewer than four digits after it, or digits
                // Convert cannot parse, throws inside the loop; the text decoded so far is
                // returned.
                Console.WriteLine("Exception " + ee.ToString());
            }

            return tmp;
        }

        private static int hexStringValue(string hexString)
        {
            // A non-hex character makes hexValue return -1, which enters this sum as is instead of
            // raising an error.
            return ((hexValue(hexString.ToCharArray()[0]) * 16) + hexValue(hexString.ToCharArray()[1]));
        }

        private static int hexValue(char p)
        {
            switch (p)
            {
                case '0':
                    return 0;

                case '1':
                    return 1;

                case '2':
                    return 2;

                case '3':
                    return 3;

                case '4':
                    return 4;

                case '5':
                    return 5;

                case '6':
                    return 6;

                case '7':
                    return 7;

                case '8':
                    return 8;

                case '9':
                    return 9;

                case 'A':
                case 'a':
                    return 10;

                case 'B':
                case 'b':
                    return 11;

                case 'C':
                case 'c':
                    return 12;

                case 'D':
                case 'd':
                    return 13;

                case 'E':
                case 'e':
                    return 14;

                case 'F':
                case 'f':
                    return 15;
            }
            return -1;
        }
    }
}

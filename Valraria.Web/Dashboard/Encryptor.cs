using System;
using System.Security.Cryptography;
using System.DirectoryServices;
using System.Drawing.Imaging;

using Valraria.CompanyAbiliti;
using Valraria.Employee;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;
using Valraria.Web.Globalization;
using Valraria.Web.Win32;
using Valraria.Web.Services;

namespace Valraria.Dashboard {
    public class Encryptor
    {
		private static string CodeKey="CODE_KEY_PLACEHOLDER";

		public static string Encrypt(string DataIn)
		{
			int ix;
			string returnValue="";
			int i;
			string hexValue="";
			int i1, i2;
			string s="";
			for (ix = 1; ix <= DataIn.Length; ix++)
			{
				s = DataIn.Substring(ix-1, 1);
				i1 = Convert.ToInt32(s.ToCharArray()[0]);
				// Positions are 1-based, so with a key of length 5, characters 1–4 use key indices
				// 1–4 and character 5 wraps to index 0; Decrypt must index the same way.
				int ixcodekey = ix % CodeKey.Length;
				s=CodeKey.Substring(ixcodekey,1);
				i2=Convert.ToInt32(s.ToCharArray()[0]);
				i = i1 ^ i2;
				
				hexValue = Convert.ToString(i, 16).ToUpper();
				// For example, i = 7 gives "07" and i = 0x1A3 gives "U01A3".
				if(hexValue.Length==1)
					hexValue="0"+hexValue;
				else if(hexValue.Length>2)//beyond a pair: "U" and four digits, which Decrypt reads
					hexValue="U"+hexValue.PadLeft(4,'0');
				returnValue+=hexValue;
			}
			return returnValue;
		}

		public static string Decrypt(string DataIn)
		{
			int ix;
			string returnValue="";
			int c;
			int pos=0;
			try{
				// The loop stops once fewer than two characters remain, so a single trailing
				// character is ignored.
				for(ix=1;pos+2<=DataIn.Length;ix++){
					//Build an int out of this text hex value: a pair, or "U" and four digits (see Encrypt)
					int hexInt=DataIn[pos]=='U'?Convert.ToInt32(DataIn.Substring(pos+1,4),16):hexStringValue(DataIn.Substring(pos,2));
					pos+=DataIn[pos]=='U'?5:2;
				
					int ixcodekey = ix % CodeKey.Length;
					int codekey=CodeKey.Substring(ixcodekey,1).ToCharArray()[0];
					c = hexInt ^ codekey;
					returnValue+=((char)c);
				}
			}
			catch(Exception e)
			{
				// On failure, such as a truncated "U" group, the text decoded so far is returned.
				Console.WriteLine("Exception "+ e.ToString());
			}
			return returnValue;
		}

		private static int hexStringValue(string hexString)
		{
			// Takes the high digit times 16 plus the low digit, in either case; "1a" gives 26.
			return (hexValue(hexString.ToCharArray()[0])*16)+hexValue(hexString.ToCharArray()[1]);
		}
		
		private static int hexValue(char p)
		{
			switch(p)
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
				default:
					return -1;
			}
		}
    }
}

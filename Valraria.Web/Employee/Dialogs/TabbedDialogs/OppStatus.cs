/*
 * Translates opportunity status codes between two numbering schemes by table lookup. Each array is
 * indexed by one scheme's value and holds the other scheme's value, so the two arrays are inverses
 * of each other.
 */
using System.Web;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	/// <summary>
	/// This structure is the conversion between CS (Real status) and CAS (Native status)
	/// </summary>
	public class OppStatus
	{
		public enum NativeStatus { New = 0, Won = 1, Abandoned = 2, InProgress = 3, LostTo = 4, Suspended = 5, Update = 6 }
		public enum RealStatus { New = 0, Update = 1, InProgress = 2, Won = 3, LostTo = 4, Abandoned = 5, Suspended = 6, NoChange = 7 }

		private int[] myStatus = new int[] 
			{ 
				(int)NativeStatus.New, 
				(int)NativeStatus.Update,
				(int)NativeStatus.InProgress,
				(int)NativeStatus.Won,
				(int)NativeStatus.LostTo,
				(int)NativeStatus.Abandoned,
				(int)NativeStatus.Suspended 
			};

		private int[] realStatus = new int[] 
			{ 
				(int)RealStatus.New, 
				(int)RealStatus.Won,
				(int)RealStatus.Abandoned,
				(int)RealStatus.InProgress,
				(int)RealStatus.LostTo,
				(int)RealStatus.Suspended,
				(int)RealStatus.Update
			};

		/// <summary>
		/// Example: real Won (3) reads myStatus[3], which is native Won (1), and NativeToReal(1)
		/// gives 3 back. Real NoChange (7) has no slot and throws IndexOutOfRangeException.
		/// </summary>
		public int RealToNative(int realStatus)
		{
			return myStatus[realStatus];
		}

		public int NativeToReal(int nativeStatus)
		{
			return realStatus[nativeStatus];
		}
	}
}

/*
 * Translates opportunity status codes between two numberings, NativeStatus and RealStatus, which
 * list the same seven statuses in different orders. Two static lookup tables, each indexed by a
 * code from the other numbering, do the translation.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public class OppStatus
	{
		public enum NativeStatus {New,Won,InProgress,LostTo,Update,Abandoned,Suspended};
		/// <summary>
		/// The status-prefixed members are aliases that share the values of the plain names.
		/// </summary>
		public enum RealStatus {New,Update,InProgress,Won,LostTo,Abandoned,Suspended,
			statusNew = New, statusUpdated = Update, statusOpen = InProgress, statusWon = Won, statusLost = LostTo, statusAbandoned = Abandoned, statusSuspended = Suspended};

		// All real values start at 0, corresponding to RealStatus. 
		private static int[] myStatus = {(int)OppStatus.NativeStatus.New,(int)OppStatus.NativeStatus.Update,(int)OppStatus.NativeStatus.InProgress,(int)OppStatus.NativeStatus.Won,(int)OppStatus.NativeStatus.LostTo,(int)OppStatus.NativeStatus.Abandoned,(int)OppStatus.NativeStatus.Suspended};
	
		// All native values are indexed from 0, corresponding to NativeStatus.
		private static int[] realStatus = {(int)OppStatus.RealStatus.New,(int)OppStatus.RealStatus.Won,(int)OppStatus.RealStatus.InProgress,(int)OppStatus.RealStatus.LostTo,(int)OppStatus.RealStatus.Update,(int)OppStatus.RealStatus.Abandoned,(int)OppStatus.RealStatus.Suspended};


		/// <summary>
		/// Example: real 1 (Update) returns native 4. An index outside 0 to 6 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static int RealToNative(int realStatus)
		{
			return myStatus[realStatus];
		}
		/// <summary>
		/// Example: native 1 (Won) returns real 3.
		/// </summary>
		public static int NativeToReal(int nativeStatus)
		{
			return realStatus[nativeStatus];
		}
	}
}

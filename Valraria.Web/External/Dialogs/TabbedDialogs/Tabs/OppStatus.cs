/*
 * Translates between two orderings of the same seven opportunity statuses by array lookup.
 * myStatus maps a RealStatus position to its NativeStatus position and realStatus maps the other
 * way; for example, RealToNative(1), Update, gives 6, also Update.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Converting external opportunity statuses to and from native statuses. 
	/// </summary>
	public class OppStatus
	{
		public enum RealStatus{
			New,
			Update,
			InProgress,
			Won,
			LostTo,
			Abandoned,
			Suspended,
		}
		
		public enum NativeStatus{
			New,
			Won,
			Abandoned,
			InProgress,
			LostTo,
			Suspended,
			Update

		}
		private static int[] myStatus = {0, 6, 3, 1, 4, 2, 5}; 
		private static int[] realStatus = {0, 3, 5, 2, 4, 6, 1};
		
		/// <summary>
		/// The parameter hides the realStatus field here; an index outside 0 to 6 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static int RealToNative(int realStatus)
		{
			return myStatus[realStatus];
		}

		public static int NativeToReal(int nativeStatus)
		{
			return realStatus[nativeStatus];
		}
	}
}

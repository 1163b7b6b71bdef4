namespace Valraria.External.Dialogs.TabbedDialogs
{
	//OppStatus is a translation tool. It converts the Opportunity
	//status real values to native client values and vice versa. This
	//tool was needed because the opportunity status values in ActiveX dialogs
	//are no longer just the position in the status menu and we don't want
	//to make changes to the ActiveX dialog code.
	public class OppStatus
	{
		public enum NativeStatus
		{
			New			= 0,
			Won			= 1,
			Abandoned	= 2,
			InProgress	= 3,
			LostTo		= 4,
			Suspended	= 5,
			Update		= 6
		}

		public enum RealStatus
		{
			New			= 0,
			Update		= 1,
			InProgress	= 2,
			Won			= 3,
			LostTo		= 4,
			Abandoned	= 5,
			Suspended	= 6
		}

		/// <summary>
		/// Indexed by RealStatus and holding NativeStatus values. For example, real Won (3) gives
		/// native Won (1), and real Update (1) gives native Update (6).
		/// </summary>
		private int[] myStatus = new int[]{	0,	//NativeStatus.New (internal value for "OPPORTUNITY_STATUS_UNKNOWN" from StrResourceManager)
												6,	//NativeStatus.Won
												3,	//NativeStatus.Abandoned
												1,	//NativeStatus.InProgress
												4,	//NativeStatus.LostTo
												2,	//NativeStatus.Suspended
												5 };//NativeStatus.Update

		/// <summary>
		/// Indexed by NativeStatus and holding RealStatus values. For example, native Won (1) gives
		/// real Won (3). The two tables are inverses of each other.
		/// </summary>
		private int[] realStatus = new int[]{	0,	//RealStatus.New (internal value for "OPPORTUNITY_STATUS_UNKNOWN" from StrResourceManager)
												3,	//RealStatus.Won
												5,	//RealStatus.Abandoned
												2,	//RealStatus.InProgress
												4,	//RealStatus.LostTo
												6,	//RealStatus.Suspended
												1};	//RealStatus.Update

	
		#region Helper Methods

		/// <summary>
		/// Values outside 0 to 6 throw IndexOutOfRangeException. New (0) maps to itself in both
		/// directions.
		/// </summary>
		public int RealToNative( int realStatus )
		{
			return myStatus[ realStatus ];
		}

		public int NativeToReal( int nativeStatus )
		{
            return realStatus[ nativeStatus ];
		}

		#endregion
    }
}

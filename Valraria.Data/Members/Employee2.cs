using System;

namespace Valraria.Data
{
	public partial class MxField
	{
		/// <summary>The value as shown to a user of the current culture.</summary>
		public virtual string ToFriendlyString() { return ToFriendlyString(null); }
	}

	public class AppointmentList : MxList<Appointment> { }

	public partial class UdfSetupTableItemList
	{
		/// <summary>A list of a table's items (UdfSetupTable.Items).</summary>
		public static implicit operator UdfSetupTableItemList(UdfSetupTableItem[] items)
		{
			UdfSetupTableItemList list = new UdfSetupTableItemList();
			list.AddRange(items);
			return list;
		}
	}

	public partial class GlobalAccess
	{
		/// <summary>The file version of the data engine, which holds the module ("VALRARIA.DATA", "MAACCESS", "MACONFIG").</summary>
		public string GetModuleVersionString(string moduleName)
		{
			return System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(GlobalAccess).Assembly.Location).FileVersion;
		}
	}
}

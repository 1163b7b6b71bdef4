// Stand-in for the part of the PrivoVio type library (the Exchange synchronisation COM server) that
// the program's interop declarations (Valraria.Web/PrivoVio) name but do not declare: the record types of the
// connected sites and favourites, the coclass interface and the event interface. The COM server
// itself is not present; these declarations only let the interop layer compile as it stands.
using System.Runtime.InteropServices;

namespace PrivoVio
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct ConnectedSiteData
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string bstrSiteName;
		public int lAddressBookID;
		public int lTransportType;
		public int lDirection;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct FavoriteData
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string bstrDescription;
		public int lSeqNo;
	}

	/// <summary>The server's event source, as the coclass lists it.</summary>
	[ComVisible(false)]
	public interface IMaxExchSvrEvents_Event
	{
	}

	/// <summary>The coclass interface: creating it makes a MaxExchSvrClass.</summary>
	[ComImport]
	[Guid("39B8615A-393B-4349-A36C-152AAB51E891")]
	[CoClass(typeof(MaxExchSvrClass))]
	public interface MaxExchSvr : IMaxExchSvr, IMaxExchSvrEvents_Event
	{
	}
}

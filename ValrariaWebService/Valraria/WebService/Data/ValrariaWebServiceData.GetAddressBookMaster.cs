using Valraria.Data;

namespace Valraria.WebService.Data
{
	/// <summary>The engine's web service keeps its AddressBookMaster in the application state, as the global one does.</summary>
	public partial class ValrariaWebServiceData
	{
		private AddressBookMaster GetAddressBookMaster()
		{
			if (this.Application["AddressBookMaster"] == null)
				this.Application["AddressBookMaster"] = new AddressBookMaster();
			return (AddressBookMaster)this.Application["AddressBookMaster"];
		}
	}
}

namespace Valraria.WS.Data { }
namespace Valraria.WebService.Utility { }


// Namespaces that the service's case, article and news files name in their using lists; no type of the program is declared in them.
namespace Valraria.WebServices.Common { }
namespace Valraria.WebServices.DataObjects { }
namespace Valraria.WebServices.AddressBook { }
namespace Valraria.WebServices.Dataset { }
namespace Valraria.WebServices.Products { }
namespace BmpEncoderDecoder { }

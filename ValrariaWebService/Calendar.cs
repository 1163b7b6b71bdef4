namespace Valraria.WebService.Common { }
namespace Valraria.Data.Reports { }

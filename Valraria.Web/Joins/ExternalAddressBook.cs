namespace Valraria.Shared { }
namespace Valraria.Data.Views { }
namespace Valraria.External.UserAndGroupControls { }
namespace Valraria.External.DateTimeControls { }
namespace Valraria.Addins.Tags { }

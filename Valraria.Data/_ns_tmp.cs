namespace Valraria.Data.MaConfig { internal class NsTmp4 { } }

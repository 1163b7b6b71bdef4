#region Using directives

using System.Reflection;

#endregion


#region Assembly Product Attributes

[assembly: AssemblyTitle("BrileDor")]
[assembly: AssemblyVersion("11.0.2026.1623")]

#endregion

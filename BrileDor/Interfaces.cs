using System.Runtime.InteropServices;

namespace BrileDor
{
    /// <summary>The COM face of MaxDashboards; its members are bound through the class's auto-dual interface.</summary>
    [ComVisible(true)]
    public interface IMaxDashboards
    {
    }

    /// <summary>The COM face of DSPGenerator; its members are bound through the class's auto-dual interface.</summary>
    [ComVisible(true)]
    public interface IDSPGenerator
    {
    }
}

/*
 * Shared enums for wizard navigation results, install features, service accounts and install mode,
 * plus a callback delegate taking two int parameters.
 */
using System.Windows.Forms;

namespace SetupHelper
{
    public enum WizardPageAction
    {
        Back = 12,
        Next = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
    }

    public enum InstallFeature
    {
        SQLENGINE,
        SSMS,
        NONE,
    }

    public enum AccountID
    {
        SYSTEM,
        NETWORK_SERVICE
    };

    public enum ActionMode
    {
        Install,
        Upgrade,
        NotInstall,
    }

    public delegate bool EnumWindowCallback(int hwnd, int lParam);
}

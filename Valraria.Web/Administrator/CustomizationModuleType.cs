/*
 * Numbers the application modules that can carry their own customization, with each member pinned
 * to an explicit integer so that the stored values stay stable.
 */
namespace Valraria.Administrator
{
    /// <summary>
    /// Modules that can be customized
    /// </summary>
    public enum CustomizationModuleType
    {
        Employee = 0,
        Partner = 1,
        Customer = 2,
        Wireless = 3,
        EmployeeAdministrator = 4,
        Shared = 5,
        Calendar = 6,
        Dashboard = 7,
        AMGRAdmin = 8,
        CompanyManager = 9,
        DiaryAndPlanner = 10,
        EnterpriseAdmin = 11,
        EnterprisePartner = 12,
        MX3SMARTPHONE = 13,
        AdministratorPortal = 14
    }
}

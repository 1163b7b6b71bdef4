// The my-work-day dashboard page names this namespace; no class of the program is declared in it.
namespace Valraria.Employee.Configuration { }

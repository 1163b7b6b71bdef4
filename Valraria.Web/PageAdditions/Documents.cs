// The my-work-day dashboard page names this namespace; no part holds a class of it.
namespace Valraria.Employee.Configuration { }

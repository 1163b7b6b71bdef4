using Valraria.Enums;
using System.Web;
using System.Web.SessionState;

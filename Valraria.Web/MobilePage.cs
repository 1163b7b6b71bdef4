using System.Web.UI.MobileControls;

using Valraria.Data;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace BrileDor
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resource1
    {
        private static ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = new ResourceManager("BrileDor.Resource1", typeof(Resource1).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap angular_1
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_1", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_10
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_10", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_11
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_11", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_12
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_12", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_13
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_13", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_14
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_14", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_15
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_15", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_2
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_2", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_3
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_3", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_4
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_4", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_5
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_5", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_6
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_6", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_7
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_7", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_8
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_8", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap angular_9
        {
            get
            {
                object @object = ResourceManager.GetObject("angular_9", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bottom_center
        {
            get
            {
                object @object = ResourceManager.GetObject("bottom_center", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bottom_left
        {
            get
            {
                object @object = ResourceManager.GetObject("bottom_left", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bottom_right
        {
            get
            {
                object @object = ResourceManager.GetObject("bottom_right", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bottom_right_resizable
        {
            get
            {
                object @object = ResourceManager.GetObject("bottom_right_resizable", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_1
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_1", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_10
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_10", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_11
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_11", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_12
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_12", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_13
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_13", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_14
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_14", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_15
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_15", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_16
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_16", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_2
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_2", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_3
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_3", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_4
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_4", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_5
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_5", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_6
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_6", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_7
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_7", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_8
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_8", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap colorbar_9
        {
            get
            {
                object @object = ResourceManager.GetObject("colorbar_9", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static string DashboardPageTemplate_MobileAccess
        {
            get
            {
                return ResourceManager.GetString("DashboardPageTemplate_MobileAccess", resourceCulture);
            }
        }

        internal static string DashboardPageTemplate_WebAccess
        {
            get
            {
                return ResourceManager.GetString("DashboardPageTemplate_WebAccess", resourceCulture);
            }
        }

        internal static string DashboardPageTemplate_WindowsClient
        {
            get
            {
                return ResourceManager.GetString("DashboardPageTemplate_WindowsClient", resourceCulture);
            }
        }

        internal static byte[] DS_DIGIB
        {
            get
            {
                object @object = ResourceManager.GetObject("DS_DIGIB", resourceCulture);
                return (byte[])@object;
            }
        }

        internal static string Error_Page_HTML
        {
            get
            {
                return ResourceManager.GetString("Error_Page_HTML", resourceCulture);
            }
        }

        internal static Bitmap frame_header
        {
            get
            {
                object @object = ResourceManager.GetObject("frame_header", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap linearBandBg
        {
            get
            {
                object @object = ResourceManager.GetObject("linearBandBg", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap middle_left
        {
            get
            {
                object @object = ResourceManager.GetObject("middle_left", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap middle_right
        {
            get
            {
                object @object = ResourceManager.GetObject("middle_right", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static string MSG_ERROR_DASHBOARD_NOT_AVAILABLE
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_DASHBOARD_NOT_AVAILABLE", resourceCulture);
            }
        }

        internal static string MSG_ERROR_DASHBOARD_NOT_AVAILABLE_FOR_WIRELESS
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_DASHBOARD_NOT_AVAILABLE_FOR_WIRELESS", resourceCulture);
            }
        }

        internal static string MSG_ERROR_FAILED_INIT_MAACCESS
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_FAILED_INIT_MAACCESS", resourceCulture);
            }
        }

        internal static string MSG_ERROR_FAILED_INIT_MAACEESS_OBJECT
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_FAILED_INIT_MAACEESS_OBJECT", resourceCulture);
            }
        }

        internal static string MSG_ERROR_FAILED_LOAD_DASHBOARD_DB
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_FAILED_LOAD_DASHBOARD_DB", resourceCulture);
            }
        }

        internal static string MSG_ERROR_NOT_DASHBOARD_GROUP_MEMBER
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_NOT_DASHBOARD_GROUP_MEMBER", resourceCulture);
            }
        }

        internal static string MSG_ERROR_SERVER_LOGIN_FAILED
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_SERVER_LOGIN_FAILED", resourceCulture);
            }
        }

        internal static string MSG_ERROR_SERVER_NOT_MATCH
        {
            get
            {
                return ResourceManager.GetString("MSG_ERROR_SERVER_NOT_MATCH", resourceCulture);
            }
        }

        internal static Bitmap needle
        {
            get
            {
                object @object = ResourceManager.GetObject("needle", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_1
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_1", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_10
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_10", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_11
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_11", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_12
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_12", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_13
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_13", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_14
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_14", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_15
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_15", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_2
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_2", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_3
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_3", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_4
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_4", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_5
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_5", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_6
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_6", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_7
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_7", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_8
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_8", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap numeric_9
        {
            get
            {
                object @object = ResourceManager.GetObject("numeric_9", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg1
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg1", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg10
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg10", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg11
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg11", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg12
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg12", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg2
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg2", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg3
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg3", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg4
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg4", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg5
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg5", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg6
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg6", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg7
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg7", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg8
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg8", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap pie_bg9
        {
            get
            {
                object @object = ResourceManager.GetObject("pie_bg9", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap thermo_alarm
        {
            get
            {
                object @object = ResourceManager.GetObject("thermo_alarm", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap thermo_bgBottom
        {
            get
            {
                object @object = ResourceManager.GetObject("thermo_bgBottom", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap thermo_bgTop
        {
            get
            {
                object @object = ResourceManager.GetObject("thermo_bgTop", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap top_center
        {
            get
            {
                object @object = ResourceManager.GetObject("top_center", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap top_left
        {
            get
            {
                object @object = ResourceManager.GetObject("top_left", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap top_right
        {
            get
            {
                object @object = ResourceManager.GetObject("top_right", resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal Resource1()
        {
        }
    }

}

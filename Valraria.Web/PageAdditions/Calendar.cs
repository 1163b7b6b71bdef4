using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Employee.SharedSources { }
namespace Valraria.Employee.Dialogs.CalendarDialog { }
namespace Valraria.Wireless.TableOutput { }
namespace Valraria.Common { }
namespace Valraria.Settings { }
namespace Valraria.Data.Exceptions { }
namespace Valraria.Employee.Security { }

namespace Valraria.Employee
{
	public partial class ObjectType
	{
		public const int TaskType = Task;
		public const int AppointmentType = Appointment;

		public enum ObjectTypes
		{
			TaskType = Task,
			AppointmentType = Appointment,
			AddressBookType = AbEntry,
			AddressBookAccountPersonType = Company,
			AddressBookAccountContactType = Contact,
			AddressBookAccessoryType = Individual,
			CSCaseType = CsCase,
			OpportunityType = Opportunity,
			CampaignType = Campaign,
			ActionPlanType = ActionPlan
		}

		/// <summary>The names the hot list's task dialog gives the object types.</summary>
		public const int TYPE_TASKOBJECT = Task;
		public const int TYPE_APPOINTMENTOBJECT = Appointment;
		public const int TYPE_ACTIONPLANOBJECT = ActionPlan;
		public const int TYPE_ACTIONPLANTASKOBJECT = ActionPlanTask;
		public const int TYPE_OPPPLANTASKOBJECT = OpportunityActivity;
		public const int TYPE_OPPTOBJECT = Opportunity;
		public const int TYPE_CASECASEOBJECT = CsCase;
		public const int TYPE_CAMPAIGNOBJECT = Campaign;
	}
}

/// <summary>The customization ids of the string resources (StrResourceMgr.GetString): the portal's own strings.</summary>
public static class StringBank
{
	public static class AppType
	{
		public const int WebAdmin = -1;
	}
}

/// <summary>The calendar's views, numbered as the user's default view (User.Calendar.DefaultCalendarView).</summary>
public static class CalendarView
{
	public enum View
	{
		day = 0,
		week = 1,
		month = 2,
		agenda = 3
	}
}

namespace Valraria.Web
{
	/// <summary>Makes the calendar legend's images in a member's colour (hex RGB "RRGGBB").</summary>
	public class ImageConvertor
	{
		private static Color Hex(string rgb)
		{
			int v = System.Convert.ToInt32(rgb, 16);
			return Color.FromArgb((v >> 16) & 0xFF, (v >> 8) & 0xFF, v & 0xFF);
		}

		private static string Local(string path) { return path.Replace('\\', System.IO.Path.DirectorySeparatorChar); }

		/// <summary>Saves the mask image with its pixels of colour from painted in colour to.</summary>
		public void Convert(string maskPath, string from, string to, string outPath)
		{
			Color f = Hex(from), t = Hex(to);
			using (Bitmap mask = new Bitmap(Local(maskPath)))
			using (Bitmap image = new Bitmap(mask.Width, mask.Height))
			{
				for (int x = 0; x < mask.Width; x++)
					for (int y = 0; y < mask.Height; y++)
					{
						Color c = mask.GetPixel(x, y);
						image.SetPixel(x, y, c.R == f.R && c.G == f.G && c.B == f.B ? t : c);
					}
				image.Save(Local(outPath), ImageFormat.Gif);
			}
		}

		/// <summary>Saves a box of the size filled with the colour.</summary>
		public void Convert(int width, int height, string color, string outPath)
		{
			using (Bitmap image = new Bitmap(width, height))
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Hex(color));
				image.Save(Local(outPath), ImageFormat.Gif);
			}
		}
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>Lets the provider read a toolbar element again (after the column setup changed).</summary>
		public virtual void OnToolbarElementReload(string Id) { }
	}

	public partial class MaxGrid2ToolbarElement
	{
		/// <summary>Starts a group of the list's choices: a line between them.</summary>
		public void AddGroup(string name) { AddItem("", "----------"); }
	}

	public partial class MaxGrid2Column
	{
		public bool HasLink;
		public bool CheckCanChange;

		public MaxGrid2Column(string header, int width, bool includeIcon, bool hasCheckbox, bool hasLink, bool checkCanChange) : this(header, width, includeIcon)
		{
			HasCheckbox = hasCheckbox;
			HasLink = hasLink;
			CheckCanChange = checkCanChange;
		}
	}
}

namespace Valraria.Wireless
{
	/// <summary>The object types of keys (as ObjectType.GetObjectType gives them) that the Wireless calendar pages tell apart.</summary>
	public static class SchemaTable
	{
		public const int CSCase = ObjectType.CsCase;
		public const int Opportunity = ObjectType.Opportunity;
		public const int Appointment = ObjectType.Appointment;
		/// <summary>A user's calendar (its key is the user's).</summary>
		public const int AppCalendar = ObjectType.User;
	}

	public static class GlobalVar
	{
		public const int MINUTES_IN_HOUR = 60;
		public const int MINUTES_IN_DAY = 24 * MINUTES_IN_HOUR;
		public const int MINUTES_IN_WEEK = 7 * MINUTES_IN_DAY;
	}
}

namespace Valraria.Wireless.Content.Calendar
{
	public partial class EditAppointment
	{
		protected System.Web.UI.MobileControls.Panel detailsApptPanel;
	}
}

namespace Valraria.Employee.DataSource { }
namespace DBSys.DATATABLE_DTO { }
namespace Valraria.Utils { }

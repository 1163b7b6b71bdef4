/*
 * Builds image URLs and HTML image markup from one shared folder path. SetPortalFolderName stores
 * the session's PortalRootName plus /images/ in a static field. Every nested class composes its
 * URLs from that field through expression-bodied properties, so each read reflects the latest
 * call. Because the field is static, one value serves every page and session in the application.
 * Before the first call the folder is null, and C# concatenation treats null as empty, so URLs
 * come out relative, such as spacer.gif. The tag and button helpers return img markup as plain
 * strings, and TypeName holds constant type names.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.External
{
	public class Images
	{
		private static string PortalFolderName;
		/// <summary>
		/// Nested classes read it directly; protected also lets subclasses of Images read it.
		/// </summary>
		protected static string GeneralImagesFolder;

		public static string HighLightColor = "#dce1ff";
		
		/// <summary>
		/// Returns an img tag with a single-quoted src and no border, for example Tag("a.gif")
		/// gives &lt;img src='a.gif' border=0&gt;; the URL is inserted as is.
		/// </summary>
		public static string Tag (string imageUrl)
		{
			return @"<img src='" + imageUrl + "' border=0>";
		}

		public static string TagWithID (string imageUrl, string ID)
		{
			// The same ID is written to both the id and name attributes.
			return @"<img src='" + imageUrl + "' border=0 id='" + ID + "' name='" + ID + "'>";
		}
		
		public static string TagWithAlt(string imageUrl, string sAltText)
		{
			// sAltText fills both alt and title.
			return @"<img src='" + imageUrl + "' border=0 alt='" + sAltText + "' title='" + sAltText + "'>";
		}

		public static string ImageUrlOfTaskIcon (int _iconType)
		{
			// Example: icon type 3 gives <folder>calendar/icon3_off.gif; only the off variant is
			// built here.
			return GeneralImagesFolder + "calendar/icon" + _iconType + "_off.gif";
		}

		public static string ImageUrlTransparentIcon (int width)
		{
			// Zero returns the bare spacer URL. Any other width, negative included, appends a
			// closing double quote and a width attribute, so the result only forms valid markup
			// inside a double-quoted src. For example, width 20 yields spacer.gif" width="20, and
			// the caller's closing quote then ends width="20".
			if (width == 0)
				return GeneralImagesFolder + "spacer.gif";
			else
				return GeneralImagesFolder + "spacer.gif\" width=\"" + width;
		}

		public static string SubmitButton (string imageUrl, string _key, string _value, string _formname)
		{
			// Uses _key as the element id and name as well.
			return SubmitButtonWithID(imageUrl, _key, _value, _formname, _key);
		}

		public static string SubmitButtonWithID (string imageUrl, string _key, string _value, string _formname, string _id)
		{
			string onclickResult = "";
			// Builds the script run before submit. With key action, value save and form form1, the
			// value is assigned as a double-quoted string: action="save"; form1.submit();. With
			// only a key, the key runs as its own statement, so check() gives
			// check();form1.submit();. With an empty key the click just submits.
			if (_key != "" && _value != "")
			{
				onclickResult = _key + "=\"" + _value + "\"; ";
			}
			else if (_key != "" && _value == "")
			{
				onclickResult = _key + ";";
			}
			// The script sits in a single-quoted onclick attribute, which is why the value above
			// is wrapped in double quotes.
			return @"<img id='"+_id+ "' name='"+ _id +"' src='" + imageUrl + "' border=0 onclick='" + onclickResult + _formname + ".submit();' style='cursor:pointer'>";
		}

		public static void SetPortalFolderName(Page p)
		{
			// Passes the session entry as is, so a missing "PortalRootName" entry reaches the null
			// check in the overload below.
			SetPortalFolderName(p.Session["PortalRootName"]);
		}

		public static void SetPortalFolderName(object s)
		{
			// A null argument leaves the folders from the previous call in place; "/portal" sets
			// GeneralImagesFolder to "/portal/images/".
			if (s != null)
			{
				PortalFolderName = s.ToString();
				GeneralImagesFolder = PortalFolderName + "/images/";
			}
		}
		/// <summary>
		/// General images
		/// </summary>
		public class Common
		{
			/// <summary>
			/// Nested static properties read GeneralImagesFolder each time they are read, so the
			/// paths follow the latest SetPortalFolderName call, including one made after the
			/// nested class was first used.
			/// </summary>
			public static string SpacerImage => GeneralImagesFolder + "spacer.gif";
			public static string SearchButton => GeneralImagesFolder + "search.gif";
			public static string EllipseButton => GeneralImagesFolder + "btnEllipse.gif";
			public static string ClientLogo => GeneralImagesFolder + "clientLogo.gif";
			#region static method
			/// <summary>
			/// Builds a spacer img tag; a width or height of zero or less leaves that attribute
			/// out. Spacer(10, 0) gives &lt;img src='&lt;folder&gt;spacer.gif' width=10&gt;, with
			/// the number unquoted.
			/// </summary>
			public static string Spacer(int w, int h)
			{
				string widthString="";
				string heightString="";
				if (w > 0)
					widthString = " width="+w;
				if (h > 0)
					heightString = " height="+h;

				return "<img src='" + SpacerImage + "'" + widthString + heightString + ">";
			}
			#endregion
		}
		/// <summary>
		/// Account Advanced Search
		/// </summary>
		public class AdvSearch
		{
			/// <summary>
			/// Each nested class adds its own subfolder to GeneralImagesFolder on every read, so
			/// Equal resolves to &lt;folder&gt;AdvSearch/btnEqual.gif.
			/// </summary>
			private static string ImagesFolder => GeneralImagesFolder + "AdvSearch/";
			public static string NotEqual => ImagesFolder + "btnNotEqual.gif";
			public static string Equal => ImagesFolder + "btnEqual.gif";
		}

		public class Hotlist
		{
			private static string ImagesFolder => GeneralImagesFolder + "HotlistGrid/";
			public static string CheckedIcon => ImagesFolder + "complete.gif";
			public static string UncheckedIcon => ImagesFolder + "incomplete.gif";
		}

		public class MenuSection
		{
			private static string ImagesFolder => GeneralImagesFolder + "MenuSection/";
			public static string RightBorderBackGround => ImagesFolder + "menu_rg_border.jpg";
			public static string SearchButton => ImagesFolder + "Search_button.gif";
			public static string AdvancedSearchButton => ImagesFolder + "advancedSearch_button.gif";
			/// <summary>
			/// Exposes this folder to ModuleTabs and Shortcuts, because their own
			/// ImagesFolder hides this one.
			/// </summary>
			protected static string MenuSectionImagesFolder => ImagesFolder;
			public class ModuleTabs
			{
				/// <summary>
				/// Goes through MenuSection's protected accessor, giving
				/// &lt;folder&gt;MenuSection/ModuleTabs/.
				/// </summary>
				private static string ImagesFolder => Images.MenuSection.MenuSectionImagesFolder + "ModuleTabs/";
				public static string Heading => ImagesFolder + "gBar_top.gif";
				public static string BackGround => ImagesFolder + "gBar_bottom.jpg";
				/// <summary>
				/// A new array is built on each read, so changing an element affects only that
				/// caller's copy. Indexes 0 to 2 are the sales, marketing and service tabs, in the
				/// same order as ModeOn.
				/// </summary>
				public static string[] ModeOff => new string[] {	ImagesFolder + "salesTab_off.gif",
																ImagesFolder + "marketingTab_off.gif",
																ImagesFolder + "serviceTab_off.gif"};
				public static string[] ModeOn => new string[] {	ImagesFolder + "salesTab_on.gif",
															   ImagesFolder + "marketingTab_on.gif",
															   ImagesFolder + "serviceTab_on.gif"};
			}
			public class Shortcuts
			{
				/// <summary>
				/// Public, unlike the other folder properties, so callers build Shortcuts image
				/// paths themselves from &lt;folder&gt;MenuSection/Shortcuts/.
				/// </summary>
				public static string ImagesFolder => Images.MenuSection.MenuSectionImagesFolder + "Shortcuts/";
			}
		}

		/// <summary>
		/// AddressBook Grid
		/// </summary>
		public class ABGrid
		{
			/// <summary>
			/// Row icons come in plain and Lead variants for each of individual, contact and
			/// company.
			/// </summary>
			private static string ImagesFolder => GeneralImagesFolder + "ABGrid/";
			public static string Individual => ImagesFolder + "ico_individual.gif";
			public static string Contact => ImagesFolder + "ico_contact.gif";
			public static string Company => ImagesFolder + "ico_company.gif";
			public static string IndividualLead => ImagesFolder + "lead_individual.gif";
			public static string ContactLead => ImagesFolder + "lead_contact.gif";
			public static string CompanyLead => ImagesFolder + "lead_company.gif";
			public static string CollapseIcon => ImagesFolder + "collapse.gif";
			public static string ExpandIcon => ImagesFolder + "expand.gif";

			public static string DetailsBackGround => ImagesFolder + "silver_grad.jpg";

			public static string GoFirstPage => ImagesFolder + "btnFirstPage.gif";
			public static string GoLastPage => ImagesFolder + "btnLastPage.gif";
			public static string FooterCorner => ImagesFolder + "corner2.gif";
		}

		/// <summary>
		/// CSCase Grid
		/// </summary>
		public class CSCaseGrid
		{
			private static string ImagesFolder => GeneralImagesFolder + "CSCaseGrid/";
			public static string CSCase => ImagesFolder + "ico_case.gif";
		}

		/// <summary>
		/// Opp Grid
		/// </summary>
		public class OppGrid
		{
			/// <summary>
			/// Opportunity status icons use ico_ file names; CampaignGrid keeps its own status_
			/// files in its own folder.
			/// </summary>
			private static string ImagesFolder => GeneralImagesFolder + "OppGrid/";
			public static string Opportunity => ImagesFolder + "ico_opportunity.gif";
			public static string Abandoned => ImagesFolder + "ico_abandoned.gif";
			public static string InProgress => ImagesFolder + "ico_inProgress.gif";
			public static string Lost => ImagesFolder + "ico_lost.gif";
			public static string New => ImagesFolder + "ico_new.gif";
			public static string Suspended => ImagesFolder + "ico_suspended.gif";
			public static string Updated => ImagesFolder + "ico_update.gif";
			public static string Won => ImagesFolder + "ico_won.gif";

			public static string Btn_StepSummary_Enabled => ImagesFolder + "btn_stepSummary.gif";
			public static string Btn_StepSummary_Disabled => ImagesFolder + "btn_stepSummary_Disable.gif";
			public static string Btn_OppAnalysis_Enabled => ImagesFolder + "btn_oppAnalysis.gif";
			public static string Btn_OppAnalysis_Disabled => ImagesFolder + "btn_oppAnalysis_Disable.gif";
			public static string Btn_ViewInAB_Enabled => ImagesFolder + "btn_ViewInAddressBook.gif";
			public static string Btn_ViewInAB_Disabled => ImagesFolder + "btn_ViewInAddressBook_Disabled.gif";
		}

		/// <summary>
		/// UDF
		/// </summary>
		public class UDF
		{
			private static string ImagesFolder => GeneralImagesFolder + "UDFTree/";
			public static string AlphaNumeric => ImagesFolder + "icoUDF_alphnumeric.gif";
			public static string Table => ImagesFolder + "icoUDF_table.gif";
			public static string Date => ImagesFolder + "icoUDF_date.gif";
			public static string Numeric => ImagesFolder + "icoUDF_number.gif";
			public static string Mandatory => ImagesFolder + "icoStar.gif";
			public static string Folder => ImagesFolder + "icoUDF.gif";

		}

		/// <summary>
		/// CampaignGrid and StepSummary/PersonalSummaryGrid
		/// </summary>
		public class CampaignGrid
		{
			/// <summary>
			/// Lost maps to status_fail.gif, and unlike OppGrid there is no Won entry.
			/// </summary>
			private static string ImagesFolder => GeneralImagesFolder + "CampaignGrid/";
			public static string Abandoned => ImagesFolder + "status_abandoned.gif";
			public static string InProgress => ImagesFolder + "status_progress.gif";
			public static string Lost => ImagesFolder + "status_fail.gif";
			public static string New => ImagesFolder + "status_new.gif";
			public static string Suspended => ImagesFolder + "status_suspend.gif";
			public static string Updated => ImagesFolder + "status_updated.gif";
			public static string Complete => ImagesFolder + "status_complete.gif";

			public static string Type_Auto => ImagesFolder + "icoFixDateCamp.gif";
			public static string Type_Rec_Auto => ImagesFolder + "icoOnGoingCamp.gif";
			public static string Type_Web => ImagesFolder + "icoWebCamp.gif";
			public static string Type_Manual => ImagesFolder + "icoTraditionalComp.gif";
		}


		public class ExtLinks
		{
			/// <summary>
			/// Resolves under the Popup folder, for example
			/// &lt;folder&gt;Popup/LinksAdmin/groupTitle.gif.
			/// </summary>
			private static string ImagesFolder => GeneralImagesFolder + "Popup/LinksAdmin/";
			public static string GroupsHeader => ImagesFolder + "groupTitle.gif";
		}

		public class AutoCampaign
		{
			/// <summary>
			/// Shares the Popup/ folder with the Popup class, so both CancelButton properties give
			/// the same URL.
			/// </summary>
			private static string ImagesFolder => GeneralImagesFolder + "Popup/";
			public static string BackButton => ImagesFolder + "btnBack_enable.gif";
			public static string BackButtonDisabled => ImagesFolder + "btnBack_disable.gif";
			public static string NextButton => ImagesFolder + "btnNext2.gif";
			public static string FinishButton => ImagesFolder + "btnFinish2.gif";
			public static string CancelButton => ImagesFolder + "btnCancel.gif";
		}
		public class Popup
		{
			private static string ImagesFolder => GeneralImagesFolder + "Popup/";
			public static string AbEntryAddress => ImagesFolder + "btnAddress.gif";
			public static string ArrowUp => ImagesFolder + "btnUp.gif";
			public static string ArrowDown => ImagesFolder + "btnDown.gif";
			public static string ArrowUpDisabled => ImagesFolder + "btnUpDisabled.gif";
			public static string ArrowDownDisabled => ImagesFolder + "btnDownDisabled.gif";
			public static string TopMenuWhiteCorner => ImagesFolder + "corner3.gif";
			public static string TopMenuGrayCorner => ImagesFolder + "corner3gray.gif";
			public static string AddContactButton => ImagesFolder + "btnAddContact.gif";
			public static string ContactsHeading => ImagesFolder + "contactTab.gif";
			public static string CompanyHeading => ImagesFolder + "companyTab.gif";
			public static string IndividualHeading => ImagesFolder + "individualTab.gif";
			public static string ActionsCorner => ImagesFolder + "corner4.gif";
			public static string ActionsButton => ImagesFolder + "btnAction_topCorner.gif";
			public static string EditButton => ImagesFolder + "btnEdit_topCorner.gif";
			public static string CloseButton => ImagesFolder + "btnClose.gif";
			public static string SaveButton => ImagesFolder + "btnSave.gif";
			public static string CancelButton => ImagesFolder + "btnCancel.gif";
			public static string Shadow1 => ImagesFolder + "popup_shadow1.jpg";
			public static string Shadow2 => ImagesFolder + "popup_shadow2.jpg";
			/// <summary>
			/// Taken from the CalendarControl folder directly under GeneralImagesFolder rather than
			/// from Popup/.
			/// </summary>
			public static string CalendarIcon => GeneralImagesFolder + "CalendarControl/btn_calendar.gif";

			/// <summary>
			/// Each On array pairs with its Off array by index, one entry per tab, and each read
			/// builds a fresh array. The address book set has six tabs, from basic info through
			/// document.
			/// </summary>
			public static string[] ABTopMenuItemModeOn => new string[] {	ImagesFolder + "tab_basicInfo_on.gif",
																	   ImagesFolder + "tab_CS_on.gif",
																	   ImagesFolder + "tab_campaign_on.gif",
																	   ImagesFolder + "tab_opportunity_on.gif",
																	   ImagesFolder + "tab_note_on.gif",
																	   ImagesFolder + "tab_document_on.gif"};
			public static string[] ABTopMenuItemModeOff => new string[] {ImagesFolder + "tab_basicInfo_off.gif",
																	   ImagesFolder + "tab_CS_off.gif",
																	   ImagesFolder + "tab_campaign_off.gif",
																	   ImagesFolder + "tab_opportunity_off.gif",
																	   ImagesFolder + "tab_note_off.gif",
																	   ImagesFolder + "tab_document_off.gif"};
			/// <summary>
			/// Four opportunity tabs, in the same order in both arrays: basic info, partner, note
			/// and document.
			/// </summary>
			public static string[] OppTopMenuItemModeOn => new string[] {ImagesFolder + "tab_basicInfo_on.gif",
																	   ImagesFolder + "tab_partner_on.gif",
																	   ImagesFolder + "tab_note_on.gif",
																	   ImagesFolder + "tab_document_on.gif"};
			public static string[] OppTopMenuItemModeOff => new string[] {ImagesFolder + "tab_basicInfo_off.gif",
																		ImagesFolder + "tab_partner_off.gif",
																		ImagesFolder + "tab_note_off.gif",
																		ImagesFolder + "tab_document_off.gif"};
			/// <summary>
			/// The case and campaign tab sets hold the same three files: basic info, note and
			/// document.
			/// </summary>
			public static string[] CSCaseTopMenuItemModeOn => new string[] {	ImagesFolder + "tab_basicInfo_on.gif",
																		  ImagesFolder + "tab_note_on.gif",
																		  ImagesFolder + "tab_document_on.gif"};
			public static string[] CSCaseTopMenuItemModeOff => new string[] {ImagesFolder + "tab_basicInfo_off.gif",
																		   ImagesFolder + "tab_note_off.gif",
																		   ImagesFolder + "tab_document_off.gif"};
			public static string[] CampTopMenuItemModeOn => new string[] {ImagesFolder + "tab_basicInfo_on.gif",
																	   ImagesFolder + "tab_note_on.gif",
																	   ImagesFolder + "tab_document_on.gif"};
			public static string[] CampTopMenuItemModeOff => new string[] {ImagesFolder + "tab_basicInfo_off.gif",
																		ImagesFolder + "tab_note_off.gif",
																		ImagesFolder + "tab_document_off.gif"};
		}
		public class MailingAddressDialog
		{
			private static string ImagesFolder => GeneralImagesFolder + "Popup/";
			/// <summary>
			/// Taken from the AdvSearch folder, while the other buttons here come from Popup/.
			/// </summary>
			public static string AddButton => GeneralImagesFolder + "AdvSearch/btnAdd.gif";
			public static string ModifyButton => ImagesFolder + "btnModify.gif";
			public static string DeleteButton => ImagesFolder + "btnDelete2.gif";
			public static string SelectButton => ImagesFolder + "btnSelect.gif";
			public static string ModifyButtonDisabled => ImagesFolder + "btnModify_disable.gif";
			public static string DeleteButtonDisabled => ImagesFolder + "btnDelete2_disable.gif";
			public static string SelectButtonDisabled => ImagesFolder + "btnSelect_disable.gif";
		}

		public class CompanyLibrary
		{
			private static string ImagesFolder => GeneralImagesFolder + "CompanyLibrary/";
			public static string RootIcon => ImagesFolder + "icoCompanyLibrary.gif";
			public static string DocumentIcon => ImagesFolder + "icoDocument.gif";
		}

		/// <summary>
		/// Typename for objectImages
		/// </summary>
		public class TypeName
		{
			/// <summary>
			/// String constants only; they build no URL.
			/// </summary>
			public class AddressBook
			{
				public const string Company = "Company";
				public const string Contact = "Contact";
				public const string Individual = "Individual";
				/// <summary>
				/// Lead names add a _Lead suffix, so Lead.Company is Company_Lead while
				/// AddressBook.Company is Company.
				/// </summary>
				public class Lead
				{
					public const string Company = "Company_Lead";
					public const string Contact = "Contact_Lead";
					public const string Individual = "Individual_Lead";
				}
			}
			public class Opportunity
			{
				public const string New = "Opportunity_New";
				public const string Updated = "Opportunity_Updated";
				public const string InProgress = "Opportunity_InProgress";
				public const string Won = "Opportunity_Won";
				public const string Lost = "Opportunity_Lost";
				public const string Abandoned = "Opportunity_Abandoned";
				public const string Suspended = "Opportunity_Suspended";
			}
			public class Campaign
			{
				public const string New = "Campaign_New";
				public const string Updated = "Campaign_Updated";
				public const string InProgress = "Campaign_InProgress";
				/// <summary>
				/// The value ends in Completed although the member is named Complete, so string
				/// comparisons must use this value.
				/// </summary>
				public const string Complete = "Campaign_Completed";
				public const string Fail = "Campaign_Fail";
				public const string Abandoned = "Campaign_Abandoned";
				public const string Suspended = "Campaign_Suspended";
			}
		}
	}
}

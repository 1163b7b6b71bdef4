/*
 * Builds image URLs and small HTML img snippets for the employee-side pages. SetPortalFolderName
 * sets one static folder, GeneralImagesFolder, to "<root>/images/" from the session's portal root
 * name. Every path property is built on that folder, often through a per-area subfolder property,
 * so each path is recomputed on every read and reflects the most recent call. The Tag, TagWithID,
 * TagWithAlt and SubmitButton helpers wrap any such URL in markup, while TypeName holds plain type
 * strings that do not depend on the folder. Because the folder is static, every page and request
 * in the application domain shares it.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Employee
{
	public class Images
	{
        /// <summary>
        /// Holds the last non-null value passed to SetPortalFolderName.
        /// </summary>
        private static string PortalFolderName;
		/// <summary>
		/// Protected and static, so nested classes can read it directly. It stays null until the
		/// first non-null SetPortalFolderName call.
		/// </summary>
		protected static string GeneralImagesFolder ;

		/// <summary>
		/// A public static field rather than a constant, so an assignment anywhere changes the
		/// colour for every later reader.
		/// </summary>
		public static string HighLightColor = "#dce1ff";

        /// <summary>
        /// The paths in this class and the other nested classes are static properties. Each one
        /// reads GeneralImagesFolder when it is read, so it follows the latest call to
        /// SetPortalFolderName. If the folder is still null at that point, the null concatenates
        /// as an empty string, so "spacer.gif" ends up with no folder in front.
        /// </summary>
        public class Common
        {
			public static string SpacerImage => GeneralImagesFolder + "spacer.gif";
			public static string SearchButton => GeneralImagesFolder + "search.gif";
			public static string EllipseButton => GeneralImagesFolder + "btnEllipse.gif";
			public static string ClientLogo => GeneralImagesFolder + "clientLogo.gif";
			
			/// <summary>
			/// Example: Spacer(10, 0) gives "&lt;img src='&lt;folder&gt;spacer.gif' width=10&gt;".
			/// A zero or negative dimension leaves that attribute out, so the image's natural size
			/// is used.
			/// </summary>
			public static string Spacer(int w,int h)
			{
				string dim = "";
				string align = "";
				if(w>0)
					dim = " width=" + w;
				if(h>0)
					dim = dim + " height=" + h;

				return "<img src='" + SpacerImage + "'" + dim + align + ">";
			}

        }

		/// <summary>
		/// Paths here nest folders: for example ModuleTabs.Heading resolves to
		/// "&lt;folder&gt;MenuSection/ModuleTabs/gBar_top.gif".
		/// </summary>
		public class MenuSection
		{
			/// <summary>
			/// Protected so the nested ModuleTabs and Shortcuts classes can build on it.
			/// </summary>
			protected static string MenuSectionImagesFolder => GeneralImagesFolder + "MenuSection/";
			public static string RightBorderBackGround		=> MenuSectionImagesFolder + "menu_rg_border.jpg";
			public static string SearchButton				=> MenuSectionImagesFolder + "Search_button.gif";
			public static string AdvancedSearchButton		=> MenuSectionImagesFolder + "advancedSearch_button.gif";
			
			public class ModuleTabs
			{
				private static string ImagesFolder => MenuSectionImagesFolder + "ModuleTabs/";
				public static string Heading				=> ImagesFolder + "gBar_top.gif";
				public static string BackGround				=> ImagesFolder + "gBar_bottom.jpg";

				/// <summary>
				/// Each read allocates a new array, so callers may change it without affecting
				/// later reads. Index 0, 1 and 2 are the sales, marketing and service tabs, in the
				/// same order as ModeOn.
				/// </summary>
				public static string[] ModeOff				=> new string[] {ImagesFolder + "salesTab_off.gif",ImagesFolder + "marketingTab_off.gif",ImagesFolder + "serviceTab_off.gif"};
				public static string[] ModeOn				=> new string[] {ImagesFolder + "salesTab_on.gif"  ,ImagesFolder + "marketingTab_on.gif",ImagesFolder + "serviceTab_on.gif"};
			}

			public class Shortcuts
			{
				/// <summary>
				/// Exposes only the folder; callers append their own file names to it.
				/// </summary>
				public static string ImagesFolder				=> Images.MenuSection.MenuSectionImagesFolder + "Shortcuts/";

			}
		}

		public class AdvSearch
		{
			private static string ImagesFolder => GeneralImagesFolder + "AdvSearch/";
			public static string NotEqual => ImagesFolder + "btnNotEqual.gif";
			public static string Equal => ImagesFolder + "btnEqual.gif";
		}

		public class Hotlist
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "HotlistGrid/";
			public static string CheckedIcon		=> ImagesFolder + "complete.gif";
			public static string UncheckedIcon	=> ImagesFolder + "incomplete.gif";
		}
		/// <summary>
		/// Icons for address-book rows. Lead variants use separate "lead_" files, unlike the
		/// Appointment class below.
		/// </summary>
		public class ABGrid
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "ABGrid/";
			public static string Individual	    => ImagesFolder + "ico_individual.png";
			public static string Contact	    => ImagesFolder + "ico_contact.png";
			public static string Company	    => ImagesFolder + "ico_company.png";
			public static string IndividualLead	=> ImagesFolder + "lead_individual.png";
			public static string ContactLead	=> ImagesFolder + "lead_contact.png";
			public static string CompanyLead	=> ImagesFolder + "lead_company.png";
			public static string CollapseIcon	=> ImagesFolder + "collapse.gif";
			public static string ExpandIcon		=> ImagesFolder + "expand.gif";
			public static string DetailsBackGround => ImagesFolder + "silver_grad.jpg";
			
			public static string GoFirstPage		=> ImagesFolder + "btnFirstPage.gif";
			public static string GoLastPage			=> ImagesFolder + "btnLastPage.gif";

			public static string FooterCorner		=> ImagesFolder + "corner2.gif";
			
			public static string Unknown			=> ImagesFolder + "unknownType.gif";
		}

		/// <summary>
		/// Uses the TabbedDialogs folder rather than its own name. Each lead property returns the
		/// same file as its non-lead counterpart.
		/// </summary>
		public class Appointment
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "TabbedDialogs/";
			public static string Individual	    => ImagesFolder + "individual_forRelatedEntry.png";
			public static string Contact	    => ImagesFolder + "contact_forRelatedEntry.png";
			public static string Company	    => ImagesFolder + "company_forRelatedEntry.png";
			public static string IndividualLead		=> ImagesFolder + "individual_forRelatedEntry.png";
			public static string ContactLead		=> ImagesFolder + "contact_forRelatedEntry.png";
			public static string CompanyLead		=> ImagesFolder + "company_forRelatedEntry.png";

		}

		public class CSCaseGrid
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "CSCaseGrid/";
			public static string CSCase	    => ImagesFolder + "ico_case.png";
		}

		/// <summary>
		/// One icon per opportunity status, plus enabled and disabled pairs for three buttons.
		/// </summary>
		public class OppGrid
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "OppGrid/";
			public static string Opportunity	    => ImagesFolder + "ico_opportunity.png";
			public static string Abandoned			=> ImagesFolder + "ico_abandoned.png";
			public static string InProgress			=> ImagesFolder + "ico_inProgress.png";
			public static string Lost			    => ImagesFolder + "ico_lost.png";
			public static string New				=> ImagesFolder + "ico_new.png";
			public static string Suspended			=> ImagesFolder + "ico_suspended.png";
			public static string Updated			=> ImagesFolder + "ico_update.png";
			public static string Won			    => ImagesFolder + "ico_won.png";
			public static string Btn_StepSummary_Enabled	=> ImagesFolder + "btn_stepSummary.gif";
			public static string Btn_StepSummary_Disabled	=> ImagesFolder + "btn_stepSummary_Disable.gif";
			public static string Btn_OppAnalysis_Enabled	=> ImagesFolder + "btn_oppAnalysis.gif";
			public static string Btn_OppAnalysis_Disabled	=> ImagesFolder + "btn_oppAnalysis_Disable.gif";
			public static string Btn_ViewInAB_Enabled		=> ImagesFolder + "btn_ViewInAddressBook.gif";
			public static string Btn_ViewInAB_Disabled		=> ImagesFolder + "btn_ViewInAddressBook_Disabled.gif";
		}

		public class UDF
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "UDFTree/";
			public static string AlphaNumeric	    => ImagesFolder + "icoUDF_alphnumeric.gif";
			public static string Table				=> ImagesFolder + "icoUDF_table.gif";
			public static string Date				=> ImagesFolder + "icoUDF_date.gif";
			public static string Numeric			=> ImagesFolder + "icoUDF_number.gif";
			public static string YesNo				=> ImagesFolder + "icoUDF_yesno.gif";
			public static string Formula			=> ImagesFolder + "icoUDF_formula.gif";
			public static string Mandatory			=> ImagesFolder + "icoStar.gif";
			public static string Folder				=> ImagesFolder + "icoUDF.gif";
		}

		/// <summary>
		/// Status icons for campaigns followed by icons for campaign types; this class has Complete
		/// where OppGrid has Won.
		/// </summary>
		public class CampaignGrid
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "CampaignGrid/";
			public static string Abandoned			=> ImagesFolder + "status_abandoned.png";
			public static string InProgress			=> ImagesFolder + "status_progress.png";
			public static string Lost			    => ImagesFolder + "status_fail.png";
			public static string New				=> ImagesFolder + "status_new.png";
			public static string Suspended			=> ImagesFolder + "status_suspend.png";
			public static string Updated			=> ImagesFolder + "status_updated.png";
			public static string Complete			=> ImagesFolder + "status_complete.png";
		
			public static string Type_Auto			=> ImagesFolder + "icoFixDateCamp.gif";
			public static string Type_Rec_Auto		=> ImagesFolder + "icoOnGoingCamp.gif";
			public static string Type_Web			=> ImagesFolder + "icoWebCamp.gif";
			public static string Type_Manual		=> ImagesFolder + "icoTraditionalComp.gif";
		}

		/// <summary>
		/// A subfolder inside the Popup folder: "&lt;folder&gt;Popup/LinksAdmin/".
		/// </summary>
		public class ExtLinks
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "Popup/LinksAdmin/";
			public static string GroupsHeader		=> ImagesFolder + "groupTitle.gif";
		}

		/// <summary>
		/// Shares the Popup folder with the Popup class, so its CancelButton resolves to the same
		/// file as Popup.CancelButton.
		/// </summary>
		public class AutoCampaign
		{
			private static string ImagesFolder => GeneralImagesFolder + "Popup/";
			public static string BackButton			=> ImagesFolder + "btnBack_enable.gif";
			public static string BackButtonDisabled	=> ImagesFolder + "btnBack_disable.gif";
			public static string NextButton			=> ImagesFolder + "btnNext2.gif";
			public static string FinishButton		=> ImagesFolder + "btnFinish2.gif";
			public static string CancelButton		=> ImagesFolder + "btnCancel.gif";
		}
        
		public class Popup
		{
			private static string ImagesFolder => GeneralImagesFolder + "Popup/";
			public static string AbEntryAddress					=> ImagesFolder + "btnAddress.gif";
			public static string ArrowUp						=> ImagesFolder + "btnUp.gif";
			public static string ArrowDown						=> ImagesFolder + "btnDown.gif";
			public static string ArrowUpDisabled				=> ImagesFolder + "btnUpDisabled.gif";
			public static string ArrowDownDisabled				=> ImagesFolder + "btnDownDisabled.gif";
			public static string TopMenuWhiteCorner				=> ImagesFolder + "corner3.gif";
			public static string TopMenuGrayCorner				=> ImagesFolder + "corner3gray.gif";
			public static string AddContactButton				=> ImagesFolder + "btnAddContact.gif";
			public static string ContactsHeading				=> ImagesFolder + "contactTab.gif";
			public static string CompanyHeading					=> ImagesFolder + "companyTab.gif";
			public static string IndividualHeading				=> ImagesFolder + "individualTab.gif";
			public static string ActionsCorner					=> ImagesFolder + "corner4.gif";
			public static string ActionsButton					=> ImagesFolder + "btnAction_topCorner.gif";
			public static string EditButton					    => ImagesFolder + "btnEdit_topCorner.gif";
			public static string CloseButton					=> ImagesFolder + "btnClose.gif";
			public static string SaveButton						=> ImagesFolder + "btnSave.gif";
			public static string CancelButton					=> ImagesFolder + "btnCancel.gif";
			public static string Shadow1						=> ImagesFolder + "popup_shadow1.jpg";
			public static string Shadow2						=> ImagesFolder + "popup_shadow2.jpg";
			/// <summary>
			/// Built on GeneralImagesFolder rather than the Popup folder, so it points into
			/// CalendarControl.
			/// </summary>
			public static string CalendarIcon					=> GeneralImagesFolder + "CalendarControl/btn_calendar.gif"; /* General */
			 
			/// <summary>
			/// Each read builds a new array. Each On array lines up index by index with its Off
			/// twin: for the address-book menu, index 0 is basic info and 5 is documents.
			/// </summary>
			public static string[] ABTopMenuItemModeOn			=> new string[] {ImagesFolder + "tab_basicInfo_on.gif",ImagesFolder + "tab_CS_on.gif",ImagesFolder + "tab_campaign_on.gif",ImagesFolder + "tab_opportunity_on.gif",ImagesFolder + "tab_note_on.gif",ImagesFolder + "tab_document_on.gif"};
			public static string[] ABTopMenuItemModeOff			=> new string[] {ImagesFolder + "tab_basicInfo_off.gif",ImagesFolder + "tab_CS_off.gif",ImagesFolder + "tab_campaign_off.gif",ImagesFolder + "tab_opportunity_off.gif",ImagesFolder + "tab_note_off.gif",ImagesFolder + "tab_document_off.gif"};
			/// <summary>
			/// Opportunity menu order: basic info, partner, note, document.
			/// </summary>
			public static string[] OppTopMenuItemModeOn			=> new string[] {ImagesFolder + "tab_basicInfo_on.gif",ImagesFolder + "tab_partner_on.gif",ImagesFolder + "tab_note_on.gif",ImagesFolder + "tab_document_on.gif"};
			public static string[] OppTopMenuItemModeOff		=> new string[] {ImagesFolder + "tab_basicInfo_off.gif",ImagesFolder + "tab_partner_off.gif",ImagesFolder + "tab_note_off.gif",ImagesFolder + "tab_document_off.gif"};
			/// <summary>
			/// The case and campaign menus share the same three tabs: basic info, note, document.
			/// </summary>
			public static string[] CSCaseTopMenuItemModeOn		=> new string[] {ImagesFolder + "tab_basicInfo_on.gif"	,ImagesFolder + "tab_note_on.gif",ImagesFolder + "tab_document_on.gif"};
			public static string[] CSCaseTopMenuItemModeOff		=> new string[] {ImagesFolder + "tab_basicInfo_off.gif"	,ImagesFolder + "tab_note_off.gif",ImagesFolder + "tab_document_off.gif"};
			public static string[] CampTopMenuItemModeOn		=> new string[] {ImagesFolder + "tab_basicInfo_on.gif" ,ImagesFolder + "tab_note_on.gif",ImagesFolder + "tab_document_on.gif"};
			public static string[] CampTopMenuItemModeOff		=> new string[] {ImagesFolder + "tab_basicInfo_off.gif" ,ImagesFolder + "tab_note_off.gif",ImagesFolder + "tab_document_off.gif"};
		}

		public class MailingAddressDialog
		{
			private static string ImagesFolder => GeneralImagesFolder + "Popup/";
			/// <summary>
			/// Taken from the AdvSearch folder, not the Popup folder used by the other buttons
			/// here.
			/// </summary>
			public static string AddButton						=> GeneralImagesFolder + "AdvSearch/btnAdd.gif"; /* General */
			public static string ModifyButton					=> ImagesFolder + "btnModify.gif";

			public static string DeleteButton					=> ImagesFolder + "btnDelete2.gif";
			public static string SelectButton					=> ImagesFolder + "btnSelect.gif";
			public static string ModifyButtonDisabled			=> ImagesFolder + "btnModify_disable.gif";
			public static string DeleteButtonDisabled			=> ImagesFolder + "btnDelete2_disable.gif";
			public static string SelectButtonDisabled			=> ImagesFolder + "btnSelect_disable.gif";
		}

		public class CompanyLibrary
		{
			private static string ImagesFolder	=> GeneralImagesFolder + "CompanyLibrary/";
			public static string RootIcon		=> ImagesFolder + "icoCompanyLibrary.png";
			public static string DocumentIcon	=> ImagesFolder + "icoDocument.png";
			public static string NoteIcon		=> ImagesFolder + "icoNote.png";
			public static string FolderIcon		=> ImagesFolder + "icoFolder.png";
		}

		/// <summary>
		/// Plain type identifiers, not image paths; they do not change with the portal folder.
		/// </summary>
		public class TypeName
		{
			public class AddressBook
			{
				public const string Company		= "Company";
				public const string Contact		= "Contact";
				public const string Individual	= "Individual";

				/// <summary>
				/// Member names repeat those of AddressBook, but the values add a "_Lead" suffix,
				/// so they must be reached as TypeName.AddressBook.Lead.Company and so on.
				/// </summary>
				public class Lead
				{
					public const string Company		= "Company_Lead";
					public const string Contact		= "Contact_Lead";
					public const string Individual	= "Individual_Lead";
				}
			}

			public class Opportunity
			{
				public const string New			        = "Opportunity_New";
				public const string Updated		        = "Opportunity_Updated";
				public const string InProgress	        = "Opportunity_InProgress";
				public const string Won					= "Opportunity_Won";
				public const string Lost			    = "Opportunity_Lost";
				public const string Abandoned			= "Opportunity_Abandoned";
				public const string Suspended			= "Opportunity_Suspended";
			}
			
			public class AutomatedCampaign
			{
				public const string New			        = "AutomatedCampaign_New";
				public const string Updated		        = "AutomatedCampaign_Updated";
				public const string InProgress	        = "AutomatedCampaign_InProgress";
				/// <summary>
				/// The stored value ends in "Completed", unlike the member name.
				/// </summary>
				public const string Complete	        = "AutomatedCampaign_Completed";
				public const string Fail			    = "AutomatedCampaign_Fail";
				public const string Abandoned			= "AutomatedCampaign_Abandoned";
				public const string Suspended			= "AutomatedCampaign_Suspended";
			}
		}


		/// <summary>
		/// Like the nested classes' paths, these methods read GeneralImagesFolder at call time, so they
		/// follow the latest SetPortalFolderName call. For example, icon type 3 gives
		/// "&lt;folder&gt;calendar/icon3_off.gif".
		/// </summary>
		public static string ImageUrlOfTaskIcon(int _iconType)
		{
			return GeneralImagesFolder + "calendar/icon" + _iconType + "_off.gif";
		}

		/// <summary>
		/// Returns a value meant to sit inside a double-quoted src attribute.
		/// </summary>
		public static string ImageUrlTransparentIcon(int width)
		{
			// For a nonzero width, the embedded quote closes src and opens a width attribute.
			// Width 5 inside src="..." yields src="<folder>spacer.gif" width="5".
			if(width==0)
				return GeneralImagesFolder + "spacer.gif";
			else
				return GeneralImagesFolder + "spacer.gif\" width=\"" + width;
		}
		/// <summary>
		/// The URL goes between single quotes, and the result is borderless.
		/// </summary>
		public static string Tag(string imageUrl)
		{
			return "<img src='" + imageUrl + "' border=0>";
		}

		/// <summary>
		/// One value fills both the id and the name attribute.
		/// </summary>
		public static string TagWithID(string imageUrl,string ID)
		{
			return "<img src='" + imageUrl + "' border=0 id='" + ID + "' name='" + ID + "'>";
		}

		public static string TagWithAlt(string imageUrl,string sAltText)
		{
			return "<img src='" + imageUrl + "' border=0 alt='" + sAltText + "'>";
		}

		/// <summary>
		/// Uses the key as the element's id and name.
		/// </summary>
		public static string SubmitButton(string imageUrl,string _key,string _value,string _formname)
		{
			return SubmitButtonWithID(imageUrl,_key,_value,_formname,_key);
		}
		/// <summary>
		/// Builds an img whose onclick may set a script variable and then submits the named form.
		/// </summary>
		public static string SubmitButtonWithID(string imageUrl,string _key,string _value,string _formname,string _id)
		{
			string _tag = "";
			// With key "action", value "save" and form "frm", the onclick becomes action="save";
			// frm.submit();. A key with an empty value emits just the key as a statement. An empty
			// key drops the value and only submits.
			if(_key != "" && _value != "")
			{
				_tag = _key + "=\"" +_value + "\"; ";
			}
			else if (_key != "" && _value == "")
			{
				_tag = _key + ";";
			}

			// The hand cursor marks the image as clickable.
			return "<img id='" + _id + "' name='" + _id + "' src='" + imageUrl +  "' border=0 onclick='" + _tag + _formname + ".submit();' style='cursor:hand'>";
		}
		/// <summary>
		/// A session without a "PortalRootName" entry leaves the folder unchanged.
		/// </summary>
		public static void SetPortalFolderName(System.Web.UI.Page p)
		{
			SetPortalFolderName(p.Session["PortalRootName"]);
		}
		/// <summary>
		/// Accepts any object, for example a session value, and uses its ToString text.
		/// </summary>
		public static void SetPortalFolderName(object s)
		{
			// A null argument leaves both fields untouched, so the previous folder stays in
			// effect.
			if(s!=null)
			{
				PortalFolderName = s.ToString();
				// Example: "Portal1" gives "Portal1/images/". Every path in this class then starts
				// with that prefix until the next non-null call.
				GeneralImagesFolder = PortalFolderName + "/images/";
			}
		}

	}
}

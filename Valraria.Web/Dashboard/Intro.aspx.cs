namespace Valraria.Dashboard
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;
	using System.Web.UI.WebControls.WebParts;

	using Valraria;
	using Valraria.Data;
	using Valraria.Administrator;
	
	
	public class Intro : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label				ErrorMessageLine;
		protected System.Web.UI.HtmlControls.HtmlForm	Form1;
		protected System.Web.UI.MobileControls.Command	btnPWChange;
		
		#region declare interface strings
		protected string interfaceStringPageCaption						= "";
		protected string interfaceStringLoginTo								= "";
		protected string interfaceStringUserID								= "";
		protected string interfaceStringPswd									= "";
		protected string interfaceStringEnter									= "";
		protected string interfaceStringPswdResetRequired			= "";
		protected string interfaceStringResetPswd							= "";
		protected string interfaceStringNewPswd								= "";
		protected string interfaceStringNewPswdConfirm				= "";
		protected string interfaceStringPswdSave							= "";
		protected string interfaceStringPswdCancel						= "";
		#endregion
		
		
	#region attributes
		private string						LoginString;
		private string				  	ErrorMessage;
		private StrResourceMgr	m_StrMgr;
	#endregion
		
	#region initialization
		
		private void SetInterfaceStrings()
		{
			// set each string from the resource files
			interfaceStringPageCaption					= Resources.Dashboard.GEN_LOGIN_PAGE_CAPTION;
			interfaceStringLoginTo							= Resources.Dashboard.GEN_LOGIN_TO;
			interfaceStringUserID								= Resources.Dashboard.GEN_LOGIN_USER_ID;
			interfaceStringPswd									= Resources.Dashboard.GEN_LOGIN_PSWD;
			interfaceStringEnter								= Resources.Dashboard.GEN_LOGIN_ENTER;
			interfaceStringPswdResetRequired		= Resources.Dashboard.MSG_LOGIN_RESET_PSWD;
			interfaceStringResetPswd						= Resources.Dashboard.MSG_LOGIN_RESET_PSWD;
			interfaceStringNewPswd							= Resources.Dashboard.GEN_LOGIN_NEW_PSWD;
			interfaceStringNewPswdConfirm				= Resources.Dashboard.GEN_LOGIN_NEW_PSWD_CONFIRM;
			interfaceStringPswdSave							= Resources.Dashboard.GEN_LOGIN_NEW_PSWD_SAVE;
			interfaceStringPswdCancel						= Resources.Dashboard.GEN_LOGIN_NEW_PSWD_CANCEL;
			this.DataBind();
		}
		
		/// <summary>
		/// Handles the Load event of the Page control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				SetInterfaceStrings();
				
				string qryAu, qryDashboardPageType;
				
				try
				{
					qryAu = Encryptor.Decrypt(Request.QueryString["au"].ToString());
				}
				catch
				{
					qryAu = "";
				}
				
				try
				{
					qryDashboardPageType = Request.QueryString["dashboardPageType"].ToString();
				}
				catch
				{
					qryDashboardPageType = "";
				}
				
				// take apart the user name format
				string	abKey = "";
				string	loginId = "";
				string	password = "";
				GetAuthenticationComponents(qryAu, ref abKey, ref loginId, ref password);
				
				if (abKey.Length == 0)
				{
					throw new MxLoginABException();
				}
				
				if (loginId.Length == 0 || password.Length == 0)
				{
					throw new MxLoginException();
				}
				
				// login user
				ErrorMessage = Resources.Dashboard.MSG_LOGIN_SUCCESS;
				Login(abKey, loginId, password);

				Session.Add("dashboardPageType", qryDashboardPageType);
				
				Response.Redirect(Request.ApplicationPath.TrimEnd('/') + "/Content/Default.aspx", false);
			}
			catch (Exception verminDragon)
			{
				if (ErrorMessage == null || ErrorMessage == Resources.Dashboard.MSG_LOGIN_SUCCESS)
				{
					ErrorMessage = Server.HtmlEncode(verminDragon.Message);
				}
			}
			
			ErrorMessageLine.Text = ErrorMessage;
			
			if (ErrorMessageLine.Text.Length == 0)
			{
				ErrorMessageLine.Text = "Cannot process the request.";
			}
		}
		
		/// <summary>
		/// parse and validate the data entered by the user
		/// </summary>
		/// <param name="s">string to parse</param>
		/// <param name="abKey">key of the address book named in the parsed string</param>
		/// <param name="loginId">login name portion of parsed string</param>
		/// <param name="password">password extracted from parsed string</param>
		/// <remarks>
		/// The input format is the following: [address book name]|[login name]|[password]
		/// </remarks>
		private void GetAuthenticationComponents(string s, ref string abKey, ref string loginId, ref string password)
		{
			string[]		subStrings	= s.Split("|".ToCharArray());
			string			abName		= "";
			string			loginName	= "";
			string			passwd		= "";

			foreach(string parsedString in subStrings)
			{
				if (0 < parsedString.Length)
				{
					if ((0 < abName.Length) && (0 < loginName.Length))
						passwd		= parsedString.ToUpper();
					else if (0 < abName.Length)
						loginName		= parsedString;
					else
						abName			= parsedString.ToUpper();
				}
			}

			loginId		= loginName;
			password	= passwd;
			
			GlobalAccess		gAccess	= new GlobalAccess();
			AddressBookList	books		= gAccess.ReadAddressBookList();
			
			foreach (AddressBook ab  in books)
			{
				if (ab.Name.Value.ToUpper().CompareTo(abName) == 0)
				{
					abKey = ab.Key;
					break;
				}
			}
		}
		
		/// <summary>
		/// Logs the specified user in to the specified address book.
		/// </summary>
		/// <param name="abKey">Key of the address book.</param>
		/// <param name="loginId">Login name of the user.</param>
		/// <param name="password">The password.</param>
		private void Login(string abKey, string loginId, string password)
		{
			// attempt to log into Valraria
			AddressBookMaster	master;
			try
			{
				master			= new AddressBookMaster(abKey);
				LoginString	= "";
				
				Session.Add("maxAb", master);
				Session.Add("currentAddressBookKey", abKey);
			}
			catch (Exception verminDragon)
			{
				ErrorMessage = Resources.Dashboard.MSG_LOGIN_CANT_GET_AB_MASTER;
				throw verminDragon;
			}
			
			try
			{
				if (master.GetCurrentRequiresAuthentication())
				{
					LoginString = master.LoginValrariaAuthSetup(loginId, password);
				}
				else
				{
					LoginString = master.LoginValraria(loginId, password);
				}
				
				UserAccess		userAccess	= master.CreateUserAccess(LoginString);
				User			currentUser	= userAccess.ReadLoggedInUser();
				
				Session.Add("loginString", LoginString);
				Session.Add("currentUser", currentUser);
				
				m_StrMgr		= new StrResourceMgr(CustomizationModuleType.Dashboard, Resources.PortalShared.ResourceManager, Resources.Dashboard.ResourceManager, Context);
				
				m_StrMgr.InitAddressBookCustomizedStrings(master, LoginString);
				
				Session.Add("stringResourceMgr", m_StrMgr);
			}
			catch(MxDbServerRunningException verminDragon)
			{
				ErrorMessage	= Resources.Dashboard.MSG_LOGIN_DB_UNAVAILABLE;
				throw verminDragon;
			}
			catch(MxDbPasswordPolicyException)
			{
				ErrorMessage	= "The SQL password has expired.";
				throw;
			}
			catch(MxCompatibleDbVersionException verminDragon)
			{
				if (verminDragon.ErrorDetail.CompareTo("NEW") == 0)
				{
					ErrorMessage = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_UPGRADED;
				}
				else if (verminDragon.ErrorDetail.CompareTo("OLD") == 0)
				{
					ErrorMessage = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_OLD;
				}
				else if (verminDragon.ErrorDetail.CompareTo("SQLONLY") == 0)
				{
					ErrorMessage = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_MISSING;
				}
				else
				{
					ErrorMessage = Resources.Dashboard.MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE;
				}
						
				throw verminDragon;
			}
			catch(MxException verminDragon)
			{
				ErrorMessage	= verminDragon.ErrorMessage;
				throw verminDragon;
			}
			catch(Exception verminDragon)
			{
				ErrorMessage	= verminDragon.Message;
				throw verminDragon;
			}
		}

		/// <summary>
		/// query the current user to see if they are in the key indicators rights bin
		/// </summary>
		/// <returns>true if the Key Indicators group property of the current user is true</returns>
		private bool IsUserInKeyIndicatorsGroup()
		{
			AddressBookMaster	addressBook	= SessionManagement.GetABMaster(this);
			UserAccess			userAccess	= addressBook.CreateUserAccess(LoginString);
			User				currentUser	= SessionManagement.GetCurrentUser(this);

			return currentUser.Rights.DashboardRead.Value;
		}
	#endregion
		
		/// <summary>
		/// OnInit method is required for Designer support
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			// 
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}		
	}
}

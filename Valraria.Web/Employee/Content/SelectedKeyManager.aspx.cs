#region IMPORTS
	//Used for the page classes
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using System.Collections.Generic;

#endregion

namespace Valraria.Employee.Content
{
	/// <summary>
	/// Keeps the selected keys of a grid in the session.
	/// </summary>
	public class SelectedKeyManager : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		/// <summary>
		/// This property to access Profile object .
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { 
				return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}

		/// <summary>
		/// This property to access Global.asax object .
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get { 
				return (ASP.global_asax) this.Context.ApplicationInstance; }
		}
		
		/// <summary>
		/// Updates one grid's selected-key list in session based on the add and Key request values,
		/// then writes the new count back to the caller.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string gridId;
			gridId = string.Empty;
			if(Request["gridId"]!= null)
			{
				gridId = Request["gridId"];
			}
			
			// Both session slot names end with gridId, so each grid keeps its own selection and
			// last command.
			string sessionNameSpace ="__SelKeyManager" + gridId ; 
			
			string sessionNameSpace1 ="__LastCommand" + gridId ; 
			
			ArrayList keys = null;
			if(Session[sessionNameSpace]!=null)
			{
				keys = (ArrayList)Session[sessionNameSpace];
			}
			if(keys==null)
			{
				keys= new ArrayList();
			}
			
			string key =Request["Key"];
			// The renew command replaces the whole list, so a Key of "a,b" leaves exactly [a, b].
			if(Request["add"].ToLower() == "renew")
			{
				keys.Clear();
				if (key.Trim() !=string.Empty)
				{
					keys.AddRange(key.Split(','));
				}
			}
			else if(Request["add"].ToLower() == "addarray")
			{
				// Pipe-separated keys are appended without a duplicate check, so a Key of "x|x"
				// adds two entries.
				if (key.Trim() !=string.Empty)
				{
					keys.AddRange (key.Split('|'));
				}
			}
			else if(Request["add"].ToLower() == "true")
			{
				if (!keys.Contains(key))
				{
					keys.Add(key);
				}
			}
			else
			{
				// Any add value other than renew, addarray or true removes the single key, if
				// present.
				if (keys.Contains(key))
				{
					keys.Remove(key);
				}
			}
              
			#region Update Session namesapce


			// Stores the command and key joined by a space, for example "true 7".
			Session[sessionNameSpace1] = (Request["add"] + " " + key); 
			// Writing the list back stores a newly created list too.
			Session[sessionNameSpace] = keys; 

			#endregion
			
			// A list of three keys after add=true yields "3\ntrue|".
			Response.Write(keys.Count + "\n" + HttpUtility.HtmlEncode(Request["add"]) + "|");
			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Designer에서 필요합니다.
			InitializeComponent();
			base.OnInit(e);

		}
		
		/// <summary>
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee
{
	public class UrlMerge : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringLoginWait = "";
		
		private StrResourceMgr m_StrResMgr;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return(System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get 
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr != null)
			{
				interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_LOGIN_PAGE_TITLE");
				interfaceStringLoginWait =  m_StrResMgr.GetString(-1, "GEN_LOGIN_WAIT");
			}

			DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string pageId = "";
			string url = "";
			string key = "";
			bool bMergeAbInfo = false;

			try
			{
				pageId = Request.QueryString["pid"].ToString();
			}
			catch (Exception ) 
			{
				pageId = "";
			}

			try
			{				
				url = Request.QueryString["url"].ToString();
			}
			catch (Exception ) 
			{
				url = "";
			}

			try
			{				
				key = Request.QueryString["key"].ToString();
			}
			catch (Exception ) 
			{
				key = "";
			}

			try
			{				
				bMergeAbInfo = Request.QueryString["mergeAbInfo"].ToString().ToUpper().Equals("TRUE");
			}
			catch (Exception ) 
			{
				bMergeAbInfo = false;
			}

			// if session variable "loginString" is null, display session expiration message then close page
			if(Session["loginString"] == null)
			{
				Controls.Add(new LiteralControl("<script language=javascript>" + (m_StrResMgr != null ? "alert('" + m_StrResMgr.GetString(-1, "MSG_KEY_INDICATOR_SESSION_EXPIRED") + "');" : "") + "window.close();</script>"));
				return;
			}

			// only an address of the module's custom actions (config/customactions.xml), as the menu gives it
			if (!IsCustomActionUrl(pageId, url))
				throw new HttpException(403, "Forbidden");

			url = Merge(pageId, key, url, bMergeAbInfo);
			Response.Redirect(url);
		}

		private bool IsCustomActionUrl(string pageId, string url)
		{
			// the file as the menu read it in this session (menumanager.aspx), else as it is now
			DataSet data = Session["CustomActionsDataSet"] as DataSet;
			if (data == null)
			{
				data = new DataSet("CustomActions");
				data.ReadXml(Request.PhysicalApplicationPath + "/config/customactions.xml");
			}

			foreach (DataRow pageRecord in data.Tables["Page"].Rows)
			{
				if ((pageRecord["id"] as string) == pageId && data.Relations.Count > 0)
				{
					foreach (DataRow action in pageRecord.GetChildRows(data.Relations[0]))
					{
						if (action.Table.Columns.Contains("Url") && (action["Url"] as string) == url)
							return true;
					}
				}
			}
			return false;
		}

		private string Merge(string pageId, string key, string value, bool bMergeAbInfo)
		{
			string retVal = "";


			AddressBookMaster	ab	= (AddressBookMaster)Session["maxAb"];
			UdfAccess udfAccess = null;

			string dbLoginName	= Session["loginString"].ToString();

			// Square brackets are accepted as well as braces to "encapsulate" UDF names and encoding markers.
			string[] fields = value.Replace("[","{").Replace("]","}").Replace("{","|{").Replace("}","}|").Split('|');
			UdfDefinitionList abUdfList = null;
			UdfDefinitionList oppUdfList = null;
			UdfDefinitionList csUdfList = null;
			// This array will be used as a parameter to specify those UDFs which will be displayed in the retrive row.
			ArrayList neededFieldTypeIDs = new ArrayList();
			// If it's an UDF field, record its UDF name.
			Hashtable replacementTable = new Hashtable();

			foreach(string field in fields)
			{
				if(field.Length > 0)
				{
					if(field.StartsWith("{UC.") && field.Length > 3) // ab udf field
					{
						if ((pageId.CompareTo("ab") == 0) || (bMergeAbInfo)) 
						{
							// This part is to handle the keyword in the custom URL
							if( abUdfList == null )
							{
								if ( udfAccess == null ) udfAccess = ab.CreateUdfAccess(dbLoginName);
								abUdfList = udfAccess.ReadUdfDefinitionList(new AbEntry().Key);
							}

							string _field = field.Substring(4, field.Length-5);	// field - "{UC." or "{U."
							foreach( UdfDefinition udf in abUdfList )
							{
								if(_field.CompareTo((udf.Folder + "\\").TrimStart( "\\".ToCharArray() ) + udf.FieldName) == 0)
								{
									// This part is to handle the email template
									if(!replacementTable.ContainsKey(field))
										replacementTable.Add(field, "{U." + udf.TypeId.ToString() + "}");

									// This part is to handle the retrive rows.
									// It should come before "continue", otherwise it will encounter a bug when the custom URL and a template are defined for an opportunity
									neededFieldTypeIDs.Add(udf.TypeId);

									break;
								}
							}
							continue;
						}
					}

					if(field.StartsWith("{UO.") && field.Length > 3) // opp udf field
					{
						if(pageId.CompareTo("opp") == 0)
						{
							if( oppUdfList == null )
							{
								if ( udfAccess == null ) udfAccess = ab.CreateUdfAccess(dbLoginName);
								oppUdfList = udfAccess.ReadUdfDefinitionList(new Opportunity().Key);
							}

							string _field = field.Substring(4, field.Length-5);				// field - "{UO." or "{U."

							foreach( UdfDefinition udf in oppUdfList )
							{
								if(_field.CompareTo((udf.Folder + "\\").TrimStart( "\\".ToCharArray() ) + udf.FieldName) == 0)
								{
									// This part is to handle the email template
									if(!replacementTable.ContainsKey(field))
										replacementTable.Add( field, "{U." + udf.TypeId.ToString() + "}");

									// This part is to handle the retrive rows.
									// It should come before "continue", otherwise it will encounter a bug when the custom URL and a template are defined for an opportunity
									neededFieldTypeIDs.Add( udf.TypeId );

									break;
								}
							}
						}
					}
					else if(field.StartsWith("{US.") && field.Length > 3) // customer service udf field
					{
						if(pageId.CompareTo("cs") == 0)
						{
							if( csUdfList == null)
							{
								if( udfAccess == null) udfAccess = ab.CreateUdfAccess(dbLoginName);
								csUdfList = udfAccess.ReadUdfDefinitionList(new CSCase().Key);
							}

							string _field = field.Substring(4, field.Length - 5);

							foreach( UdfDefinition udf in csUdfList)
							{
								if(_field.CompareTo((udf.Folder + "\\").TrimStart("\\".ToCharArray()) + udf.FieldName) == 0)
								{
									if(!replacementTable.ContainsKey(field))
										replacementTable.Add(field, "{U." + udf.TypeId.ToString() + "}");

									neededFieldTypeIDs.Add( udf.TypeId );

									break;
								}
							}
						}
					}
				}
			}

			MxAbObject aObj = null;

			// Now get a template place holder custom merge object
			try 
			{
				if (pageId.CompareTo("ab") == 0) 
				{
					AbEntryAccess ea = ab.CreateAbEntryAccess(dbLoginName);
					aObj = ea.ReadListFull(MxSearchString.MakeKEY(key), neededFieldTypeIDs, 0)[0];
				}
				else if (pageId.CompareTo("opp") == 0) 
				{
					OpportunityAccess oa = ab.CreateOpportunityAccess(dbLoginName);
					aObj = oa.ReadListFull(MxSearchString.MakeKEY(key), neededFieldTypeIDs, 0)[0];
					
					if (bMergeAbInfo) 
					{
						try 
						{
							AbEntryAccess ea = ab.CreateAbEntryAccess(dbLoginName);
							AbEntryList resAbList = ea.ReadListFull(MxSearchString.MakeKEY(((Opportunity)aObj).ParentKey), neededFieldTypeIDs, 1);
							if (resAbList.Count <= 0) 
							{
								aObj = ea.ReadListFull(MxSearchString.MakeKEY(((Opportunity)aObj).ContactKey.Value), neededFieldTypeIDs, 1)[0];
							} 
							else 
							{
								aObj = resAbList[0];
							}
						} 
						catch (Exception ) 
						{
						}
					}
				}

				// customer service url
				else if(pageId.CompareTo("cs") == 0) 
				{
					CSCaseAccess csa = ab.CreateCSCaseAccess(dbLoginName);
					aObj = csa.ReadListFull(MxSearchString.MakeKEY(key), neededFieldTypeIDs, 0)[0];

					if(bMergeAbInfo)
					{
						try
						{
							AbEntryAccess ea = ab.CreateAbEntryAccess(dbLoginName);
							AbEntryList resAbList = ea.ReadListFull(MxSearchString.MakeKEY(((CSCase)aObj).ParentKey), neededFieldTypeIDs, 1);
							if ( resAbList.Count <= 0 ) 
							{
								aObj = ea.ReadListFull(MxSearchString.MakeKEY(((CSCase)aObj).ContactKey.Value), neededFieldTypeIDs, 1)[0];
							}
							else
							{
								aObj = resAbList[0];
							}
						}
						catch(Exception ) 
						{
						
						}
					}
				}
			}
			catch (Exception ) 
			{
				aObj = null;
			}


			if(aObj != null)
			{
				ColumnSetupAccess csAccess = ab.CreateColumnSetupAccess(dbLoginName);
				Hashtable hashLogin = csAccess.GetUsersAndGroupsHash();
				Hashtable hashCurrency = csAccess.GetCurrencyInfoHash();
				Hashtable hashColumns = csAccess.GetTerritoryHash();

				string message = "";
				string message_noEnc = "";
				Column c = new Column();

				int encodingType= 0;

				// Now start all the text substititions required.
				foreach(string field in fields)
				{
					if(field.Length == 0)
						continue;

					// Is it end delimiter
					if(field.CompareTo("{EncodingEnd}") == 0)
					{
						encodingType = 0;
						continue;
					}

					if(	field.CompareTo("{EncodingStartSpaceAsPlus}") == 0)
					{
						encodingType = 1;
						continue;
					}
						
					if(	field.CompareTo("{EncodingStartSpaceAsUnderscore}") == 0)
					{
						encodingType = 2;
						continue;
					}

					if(	field.CompareTo("{EncodingStartUrlEncode}") == 0)
					{
						encodingType = 3;
						continue;
					}

					if(	field.CompareTo("{EncodingStartSpaceAsDash}") == 0)
					{
						encodingType = 4;
						continue;
					}

					// Is it a place holder
					if(-1 < field.IndexOf("{") && -1 < field.IndexOf("}"))
					{
						// If this is AB udf field, we need to map it to the internal field code first.
						if(replacementTable.ContainsKey(field))
						{
							c.Text.Value = replacementTable[field].ToString();
						}
						else
						{
							c.Text.Value = field;
						}

						// Do the parser
						c.MergeData(aObj,null, null, null, hashLogin, hashCurrency, hashColumns, ref message, ref message_noEnc,"en-US");

						// appended the special character encoded for URL.
						retVal += MaxData.EncodeSpecialCharForURL(Encode(message,encodingType));
					}
					else
					{
						retVal += Encode(field,encodingType);
					}
				}
			}
			
			return retVal;
		}

		private string Encode(string s, int encodingType)
		{
			string retval = s;

			switch(encodingType)
			{
				case 1:
					retval = retval.Replace(" ","+");// Simple Replace mechanism
					break;
				case 2:
					retval = retval.Replace(" ","_");// Simple Replace mechanism
					break;
				case 3:
					retval = Server.UrlEncode(retval);// Full encoding
					break;
				case 4:
					retval = retval.Replace(" ","-");// Simple Replace mechanism
					break;
			}

			return retval;
		}

		protected override void OnInit(EventArgs e)
		{
			// Load interface strings
			SetInterfaceStrings();
			base.OnInit(e);
		}
	}
}

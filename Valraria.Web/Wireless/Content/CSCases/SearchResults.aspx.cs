using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;
using System.Configuration;


namespace Valraria.Wireless.Content.CSCases
{
	public class SearchResults : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel bPanel;
		protected System.Web.UI.MobileControls.Form SearchResultForm;

		private StrResourceMgr		m_StrMgr = null;


		/// <summary>
		/// The default profile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}

		/// <summary>
		/// Returns the strongly typed application instance.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get {return (ASP.global_asax)this.Context.ApplicationInstance;}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The access check and the rights check run before anything reads the session search,
            // and a user without read rights is redirected.
            SessionManagement.CheckAccess(this);
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            if(SessionManagement.CurrentUser(this).Rights.CustomerServiceRead.Value == false)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_CSCASES_VIEW"));
                return;
            }
			System.Web.UI.MobileControls.Image mainLink	= (System.Web.UI.MobileControls.Image)SearchResultForm.Footer.FindControl("mainLink");
			System.Web.UI.MobileControls.Image backLink	= (System.Web.UI.MobileControls.Image)SearchResultForm.Footer.FindControl("backLink");

			// Without a stored search string, the page renders nothing beyond its static parts.
			if(Session["__cscase_srchstr"] != null)
			{
				// The details-page back link is cleared and this page is registered, so back from
				// the details page returns here.
				BackLinkManagement.Clear(this, "blCSCaseDetailsPage");
				BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, mainLink, "blCSCaseSearchResultsPage");

				DisplaySearchResults((string)Session["__cscase_srchstr"]);
			}
		}


		private void DisplaySearchResults(string SearchString)
		{
			int nonJavaMaxRecs = 5;
			int javaMaxRecs = 200;
			string errStr = "";

			
			// Devices without scripting support, or those matched below, get the short fixed-size
			// list. All others get device pagination and the larger limit.
			bool IsEcmaScriptVersionLow = (Device.EcmaScriptVersion.Major < 1);
			
			System.Web.Mobile.MobileCapabilities c = (System.Web.Mobile.MobileCapabilities)Request.Browser;
			string brow = c[""];
			if (brow != null)
			{
				if (brow.IndexOf("ReqwirelessWeb") > -1) IsEcmaScriptVersionLow = true;
			}


			// The paginate method is disabled in ReqwirelessWeb browser
			// since it can't handle scripting. It will show a list with 
			// preassigned size and style.
			// The paginate function is good for all other browsers.
			SearchResultForm.Paginate = !IsEcmaScriptVersionLow;

			int charsPerLine = 30;
			int charsPerLine2 = charsPerLine;

			//start retrieving data
			AddressBookMaster abMaster = SessionManagement.ABMaster(this);
			CSCaseAccess csCaseAccess = abMaster.CreateCSCaseAccess(SessionManagement.LoginString(this));
			ColumnSetupAccess columnSetupAccess = abMaster.CreateColumnSetupAccess(SessionManagement.LoginString(this));
			String columnSetupKey = SessionManagement.GetCSCaseColumnSetupKey(this);
			ColumnList columnList = new ColumnList();
			DataTable dataTable = new DataTable();
			bool field1IsPhone = false;
			bool field2IsPhone = false;
			bool field1IsEmail = false;
			bool field2IsEmail = false;

			try
			{
				// A missing or non-numeric setting leaves the default of 5 in place. The message
				// is only collected in errStr.
				nonJavaMaxRecs = System.Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings["NonJavaMaxRecPerPage"]);
				errStr += "No exception on NonJavaAppKey. ";
			}
			catch (Exception e1)
			{
				errStr += String.Format("Exception on NonJavaAppKey! {0}. ", e1.Message);
			}
			try
			{
				// A missing or invalid setting here leaves the default of 200.
				javaMaxRecs = System.Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings["JavaMaxRecToRetrieve"]);
				errStr += "No exception on JavaAppKey. ";
			}
			catch (Exception e2)
			{
				errStr += String.Format("Exception on JavaAppKey! {0}. ", e2.Message);
			}


            Boolean TrySkipOne;
            try
            {
                // Any missing or unparsable value switches this option off.
                TrySkipOne = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["SkipOneRecordList"]);
            }
            catch
            {
                TrySkipOne = false;
            }



			Label searchResultLabel = (Label)ActiveForm.Header.FindControl("SearchResultLabel");

			int maxrecs = ((IsEcmaScriptVersionLow) ? nonJavaMaxRecs : javaMaxRecs);
			errStr += String.Format("MaxRecords set to {0}. ", maxrecs);

			// One record more than the limit is requested, so a full count of maxrecs+1 shows that
			// the search matched more than can be listed. With maxrecs 200, 201 hits stop the page
			// here and only the over-limit message is shown.
			CSCaseList hits = csCaseAccess.ReadList(SearchString, maxrecs+1);	
			if (hits.Count == maxrecs+1)
			{
				searchResultLabel.Text = String.Format(m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT"), maxrecs) +
					" " + m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT_ADMIN");
				return;
			}

			//Build search string again
			if (0 < hits.Count)
			{
				// The hits are replaced by a key-based query so that the column view reads exactly
				// these cases. Under 40 hits the query uses OR(KEY(..),...), and from 40 on it
				// uses the shorter LIST(...) form. Substring(1) drops the leading comma.
				SearchString = "";
				if (hits.Count < 40)
				{
					foreach (MxObject cmpo in hits)
					{
						SearchString += String.Format(",KEY({0})", cmpo.Key);
					}
					SearchString = "OR(" + SearchString.Substring(1) + ")";
				}
				else
				{
					foreach (MxObject cmpo in hits)
					{
						SearchString += String.Format(",{0}", cmpo.Key);
					}
					SearchString = "LIST(" + SearchString.Substring(1) + ")";
				}
			}

			//Get result from readcsCaseview. If readview failed, read the list.
			try
			{
				columnList = columnSetupAccess.ReadColumnList(columnSetupKey);
				dataTable = columnSetupAccess.ReadCSCaseView(
					columnSetupKey,
					SearchString,
					maxrecs,
					MaxData.GetPortalCultureString(this),
                    MaxData.GetUsersAndGroupsHashForGrids(this, columnSetupAccess));

				// Indexes 3 and 5 are the DATA columns of the first and second visible field,
				// counted after KEY, TYPE and the first DATA/SORT pair.
				field1IsPhone = GetIsPhoneInColumn(columnList, 3);
				field2IsPhone = GetIsPhoneInColumn(columnList, 5);

				field1IsEmail = GetIsEmailInColumn(columnList, 3);
				field2IsEmail = GetIsEmailInColumn(columnList, 5);
			} 
            catch
            {
                // readview failed. Let's read the unlinked list instead and draw the dataTable manually.
                CSCaseList csCaseList = csCaseAccess.ReadList(SearchString, maxrecs);
                csCaseList = SortEntries(csCaseList);

                DataColumn fetchTable = new DataColumn();
                // To add more columns add the next series like DATA0003, SORT0003 etc.
                fetchTable.ColumnName = "KEY";
                dataTable.Columns.Add(fetchTable);
                fetchTable = new DataColumn();
                fetchTable.ColumnName = "TYPE";
                dataTable.Columns.Add(fetchTable);
                fetchTable = new DataColumn();
                fetchTable.ColumnName = "DATA0001";
                dataTable.Columns.Add(fetchTable);
                fetchTable = new DataColumn();
                fetchTable.ColumnName = "SORT0001";
                dataTable.Columns.Add(fetchTable);
                fetchTable = new DataColumn();
                fetchTable.ColumnName = "DATA0002";
                dataTable.Columns.Add(fetchTable);
                fetchTable = new DataColumn();
                fetchTable.ColumnName = "SORT0002";
                dataTable.Columns.Add(fetchTable);

                // Loop the CSCases and fill the datatable	
                String CscaseType;
                foreach (CSCase csCase in csCaseList)
                {
                    // TYPE is the class name without its namespace, joined to the status name with
                    // spaces removed.
                    CscaseType = csCase.GetType().ToString().Replace("Valraria.Data.", "") + "_" + csCase.StatusName.ToString().Replace(" ", "");
                    DataRow newDataRow = dataTable.NewRow();

                    newDataRow[0] = csCase.Key;
                    newDataRow[1] = CscaseType;
                    newDataRow[2] = csCase.StatusName.Value.ToString();
                    newDataRow[3] = csCase.StatusName.Value.ToString();
                    newDataRow[4] = csCase.ParentName.Value.ToString();
                    newDataRow[5] = csCase.ParentName.Value.ToString();
                    dataTable.Rows.Add(newDataRow);
                }
                // In this fallback the second column holds ParentName, which is the only one
                // probed for phone and e-mail links.
                field1IsPhone = false;
                field2IsPhone = true;
                field1IsEmail = false;
                field2IsEmail = true;
            }

			{
                string MessageText = "";
                // Display the result here
				if (dataTable.Rows.Count == 0)
				{
					MessageText = m_StrMgr.GetString(-1, "MSG_STR_CSCASES_FOUND_NOTHING");
				}
				else if (1 == dataTable.Rows.Count)
				{
					MessageText = m_StrMgr.GetString(-1, "MSG_STR_CSCASES_FOUND_ONE");
				}
				else
				{
					MessageText = String.Format(m_StrMgr.GetString(-1, "MSG_STR_CSCASES_FOUND_RECS"), dataTable.Rows.Count);
				}


				if(dataTable.Rows.Count > maxrecs)
				{
					if(IsEcmaScriptVersionLow)
					{
						searchResultLabel.Text = MessageText + 
							String.Format(m_StrMgr.GetString(-1, "MSG_STR_OPP_CANT_DISPLAY") +
							m_StrMgr.GetString(-1, "MSG_STR_OPP_CANT_DISPLAY_HINT"), 
													maxrecs);

					}
				}


                searchResultLabel.Text = MessageText;

				// Start drawing the contacts
				System.Web.UI.MobileControls.Panel controlPanel = new System.Web.UI.MobileControls.Panel();
				controlPanel.Controls.Add(MakeLiteralControl("<table width=100%>"));

                DataView view = dataTable.DefaultView;
				// With fewer than 6 columns there is no SORT0002, so sorting on it would throw.
				if (dataTable.Columns.Count < 6)
				{
					view.Sort = "SORT0001";
				}
				else
				{
					view.Sort = "SORT0001, SORT0002";
				}
				if (0 < dataTable.Rows.Count)
				{
						foreach(DataRowView dr in view) 
						{
							//Write the first column, left align
							if (dataTable.Columns.Count > 3)
							{
								String cscaseKey =		dr[0].ToString();			// KEY

								String fieldsString =	dr[2].ToString();	// Data1 - contains the crlf's
		
								// The key is URL-encoded because it goes into a query string.
								String detailsUrl = "Details.aspx?key=" + Server.UrlEncode(cscaseKey);
		
								string firstRow = "";
								string secondRow = "";
								int crIdx = fieldsString.IndexOf('\r');
								if (crIdx > -1)
								{
									firstRow = fieldsString.Substring(0, crIdx);
									// This assumes each '\r' is followed by a '\n' and skips both
									// characters. The text after the first pair becomes the second
									// row and is split further by DisplayColumnFields.
									secondRow = fieldsString.Substring(crIdx + 2, fieldsString.Length - crIdx - 2);
								}
								else
								{
									firstRow = fieldsString;
								}

								// The link text is shortened to 30 characters to fit a narrow
								// screen. An empty or blank first row is replaced with a default
								// label so the link stays clickable.
								if (firstRow.Length > charsPerLine2)
								{
									firstRow = Common.CutOff(firstRow, charsPerLine2);
								}
								if (firstRow.Trim().Length == 0)
								{
									firstRow = m_StrMgr.GetString(-1, "GEN_FIRST_COLUMN_DEFAULT");
								}
						
								System.Web.UI.MobileControls.Link cscaseLink = new System.Web.UI.MobileControls.Link();
								cscaseLink.Text = firstRow;
								cscaseLink.Wrapping = System.Web.UI.MobileControls.Wrapping.Wrap;
								cscaseLink.NavigateUrl = detailsUrl;
						
								controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
								controlPanel.Controls.Add(cscaseLink);

								DisplayColumnFields(controlPanel, field1IsPhone, field1IsEmail, secondRow, cscaseKey, 1);

							}
			
							//Write the second column, right align
							if (dataTable.Columns.Count > 5)
							{
								String cscaseKey =		dr[0].ToString();			// KEY

								String fieldsString =	dr[4].ToString();	// Data2 - contains the crlf's

								DisplayColumnFields(controlPanel, field2IsPhone, field2IsEmail, fieldsString, cscaseKey, 2);
							}
						}//  Every data row

						controlPanel.Controls.Add(MakeLiteralControl("</table>"));

						//Display results
						bPanel.Controls.Add(controlPanel);
		
				}// if rows written > 0
			}

		}

		//This should be handled in another way, where the fieldnames are retrieved from
		//the columnsetup, obviously this evaluates to fuzzy logic since there are 
		//multiple language support.
		private bool GetIsEmailInColumn(ColumnList colList, int col)
		{
			//{U.58850}, {U.58852}, {U.58853}
			int i = 0;
			bool ret = false;
			// Column indexes 3 and 5 map to positions 0 and 1 in the column list: (3-3)/2 = 0 and
			// (5-3)/2 = 1. Only those two positions are ever checked.
			int realCol = (col - 3)/2;
			foreach (Column column in (colList.Values))
			{
				if (realCol == i)
				{
					// The match is made on placeholder tokens inside the column text, not on the
					// displayed language. A column whose text holds none of these tokens is never
					// treated as e-mail.
					if (column.Text.Value.IndexOf("{U.58850}") > -1 || column.Text.Value.IndexOf("{U.58852}") > -1 || column.Text.Value.IndexOf("{U.58853}") > -1)
					{
						ret = true;
						break;
					}
				}
				i++;
			}
			return ret;
		}	
            
		//This should be handled in another way, where the fieldnames are retrieved from
		//the columnsetup, obviously this evaluates to fuzzy logic since there are 
		//multiple language support.
		private bool GetIsPhoneInColumn(ColumnList colList, int col)
		{
			int i = 0;
			bool ret = false;
			int realCol = (col - 3)/2;
			foreach (Column column in (colList.Values))
			{
				if (realCol == i)
				{
					// A column counts as a phone column only if its text contains one of the four
					// phone placeholders.
					if (column.Text.Value.IndexOf("{C.Phone1}") > -1 || column.Text.Value.IndexOf("{C.Phone2}") > -1 || column.Text.Value.IndexOf("{C.Phone3}") > -1 || column.Text.Value.IndexOf("{C.Phone4}") > -1)
					{
						ret = true;
						break;
					}
				}
				i++;
			}
			return ret;
		}

		//Extract the email address around the @
		private string ExtractEmailAddressAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
		{
			String emailAddress = "";
			bool foundBeginning = false;
			bool foundEnd = false;

			int istart = field.IndexOf('@'); // Find the @ of the email address
			int i = istart;
			int iend = istart;

			if (istart > -1)
			{
				// Now we need to find the beginning of the email address and the end of it
				// The beginning is when the char is a space, enter, or beginning of string etc.
				while (!foundBeginning)
				{
					// The scan walks left from the '@' until it meets a space, a '\n' or the start
					// of the string. Other separators such as commas stay part of the address.
					if (i > 0)  // More to go and not all in front
					{
						if (field[i-1] != ' ' && field[i-1] != '\n')	// Still inside the email address
						{
							i--;
						}
						else
						{
							foundBeginning = true;
						}
					}
					else
					{
						foundBeginning = true;
					}
				}
				// Now find the end of the email address
				while (!foundEnd)
				{
					if (iend < field.Length-1)  // More to go and not all behind
					{
						// The scan walks right until it meets a space, a '\r' or the end of the
						// string.
						if (field[iend+1] != ' ' && field[iend+1] != '\r')	// Still inside the email address
						{
							iend++;
						}
						else
						{
							foundEnd = true;
						}
					}
					else
					{
						foundEnd = true;
					}
				}
				emailAddress = field.Substring(i, iend - i + 1);
				// Let's fill out our in and out parameters
				if (i > 0)
				{
					phoneDescriptionFront = field.Substring(0, i);
				}
				if (iend < field.Length-1)
				{
					phoneDescriptionBehind = field.Substring(iend + 1, field.Length - iend - 1);
				}
			}

			return emailAddress;
		}

		//Strip out all phone numbers
		private string ExtractPhoneNumberAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
		{
			String phoneNumber = "";
			bool foundEnd = false;

			int istart,iend = -1;

			istart = -1;
			char[] numbers = {'0','1','2','3','4','5','6','7','8','9'};
			// A '(' is preferred as the start, then a '+', then the first digit. The first '('
			// anywhere in the field wins, even when a digit comes earlier.
			if (field.IndexOf('(') > -1) istart = field.IndexOf('('); // Find the beginning of the number
			else if (field.IndexOf('+') > -1) istart = field.IndexOf('+'); // Find the beginning of the number
			else istart = field.IndexOfAny(numbers); // Find the beginning of the number

			if (istart > -1)
			{
				iend = istart;

				// Now find the end of the phone number
				while (!foundEnd)
				{
					if (iend < field.Length-1)  // More to go and not all behind
					{
						// The number may go on with spaces, '-', '.', ')' and digits. Because
						// spaces are allowed, digits in following words can be pulled into the
						// number.
						if (field[iend+1] == ' ' || field[iend+1] == '-' || field[iend+1] == '.' || field[iend+1] == ')' || char.IsNumber(field,iend+1))	// Still inside the phone number
						{
							iend++;
						}
						else
						{
							foundEnd = true;
						}
					}
					else
					{
						foundEnd = true;
					}
				}

				// Shorter runs are not treated as phone numbers, so the field falls back to plain
				// text. "12-34" has 5 characters and is rejected, while "555 1234" has 8 and is
				// accepted.
				if (iend-istart+1 >= 7)  // At least seven characters
				{
					phoneNumber = field.Substring(istart, iend-istart+1);
					// Let's fill out our in and out parameters
					if (istart > 0)
					{
						phoneDescriptionFront = field.Substring(0, istart);
					}
					if (iend < field.Length-1)
					{
						phoneDescriptionBehind = field.Substring(iend + 1, field.Length - iend - 1);
					}
				}
			}

			return phoneNumber;
		}

		private LiteralControl MakeLiteralControl(String html)
		{
			return new LiteralControl(html);
		}


		private System.Web.UI.MobileControls.Link MakeEmailControl(String sKey, String emailAddress)
		{
			// The case key travels encoded with the e-mail link so the mail form can refer back to
			// the case.
			Encodable encKey = new Encodable(this, "key", true, sKey);
			
			System.Web.UI.MobileControls.Link emailLink = new System.Web.UI.MobileControls.Link();
			emailLink.Text = emailAddress;
			emailLink.Wrapping = System.Web.UI.MobileControls.Wrapping.Wrap;
			emailLink.BreakAfter = false;
			emailLink.NavigateUrl = UrlManagement.AppointmentWriteEmail(encKey, emailAddress);
			return emailLink;
		}


		private System.Web.UI.MobileControls.PhoneCall MakePhoneCallControl(String phoneNumber)
		{
			System.Web.UI.MobileControls.PhoneCall phoneCommand = new System.Web.UI.MobileControls.PhoneCall();
			phoneCommand.BreakAfter = false;
			phoneCommand.PhoneNumber = phoneNumber;
			phoneCommand.ForeColor = Color.Blue;
			return phoneCommand;
		}

		private bool DisplayPhoneNumber(System.Web.UI.MobileControls.Panel controlPanel, string field, int column)
		{
			bool fieldWasPhone = false;
			string phoneNumber = "";
			string phoneDescriptionFront = "";
			string phoneDescriptionBehind = "";

			phoneNumber = ExtractPhoneNumberAndDescription(field, ref phoneDescriptionFront, ref phoneDescriptionBehind);

			if (phoneNumber != "")
			{
				fieldWasPhone = true;
				System.Web.UI.MobileControls.PhoneCall phoneCommand = MakePhoneCallControl(phoneNumber);

				if (column == 1)
				{
					//we are displaying at the left hand side
					controlPanel.Controls.Add(MakeLiteralControl(String.Format("<tr><td align=left>{0}", Server.HtmlEncode(phoneDescriptionFront))));
				}
				else
				{
					//we are displaying at the right hand side
					controlPanel.Controls.Add(MakeLiteralControl(String.Format("<tr><td align=right>{0}", Server.HtmlEncode(phoneDescriptionFront))));
				}
				controlPanel.Controls.Add(phoneCommand);
				controlPanel.Controls.Add(MakeLiteralControl(String.Format("{0}</td></tr>", Server.HtmlEncode(phoneDescriptionBehind))));
			}
			return fieldWasPhone;
		}

		private bool DisplayEmailAddress(System.Web.UI.MobileControls.Panel controlPanel, string field, string key, int column)
		{
			bool fieldWasEmail = false;
			string emailAddress = "";
			string phoneDescriptionFront = "";
			string phoneDescriptionBehind = "";

			emailAddress = ExtractEmailAddressAndDescription(field, ref phoneDescriptionFront, ref phoneDescriptionBehind);

			if (emailAddress != "")
			{
				fieldWasEmail = true;
				System.Web.UI.MobileControls.Link emailLink = MakeEmailControl(key, emailAddress);

				if (column == 1)
				{
					//we are displaying at the left hand side
					controlPanel.Controls.Add(MakeLiteralControl(String.Format("<tr><td align=left>{0}", Server.HtmlEncode(phoneDescriptionFront))));
				}
				else
				{
					//we are displaying at the right hand side
					controlPanel.Controls.Add(MakeLiteralControl(String.Format("<tr><td align=right>{0}", Server.HtmlEncode(phoneDescriptionFront))));
				}
				controlPanel.Controls.Add(emailLink);
				controlPanel.Controls.Add(MakeLiteralControl(String.Format("{0}</td></tr>", Server.HtmlEncode(phoneDescriptionBehind))));

			}
			return fieldWasEmail;
		}

		private void DisplayText(System.Web.UI.MobileControls.Panel controlPanel, string field, int column)
		{
			// An empty field writes no table row at all.
			if(field.Length > 0)	// Don't display if it is empty
			{
				if (column == 1)
				{
					//we are displaying at the left hand side
					controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
				}
				else
				{
					//we are displaying at the right hand side
					controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=right>"));
				}
				controlPanel.Controls.Add(MakeLiteralControl(Server.HtmlEncode(field)));
				controlPanel.Controls.Add(MakeLiteralControl("</td></tr>"));
			}
		}

		private void DisplayColumnFields(System.Web.UI.MobileControls.Panel controlPanel, bool IsPhoneNumberDefinedInColumn, bool IsEmailAddressDefinedInColumn, String stringOfFields, String key, int column)
		{
			//The fields are seperated by a carridge return (char 13)
			//We want to display each and every one of them seperately.
			if(stringOfFields.Length > 0)	// Don't display if it is empty
			{
				bool fieldIsPhone = false;
				bool fieldIsEmail = false;

				{
					int commaIdx = stringOfFields.IndexOf('\r');
					string firstField;
					if(commaIdx > -1)
					{
						firstField = stringOfFields.Substring(0, commaIdx);	// The combination of fields are seperated by '\r'
					}
					else
					{
						firstField = stringOfFields;
					}

					// Phone detection runs first, and an e-mail check is made only when no phone
					// number was found. Plain text is written only when neither produced output,
					// so each field is rendered exactly once.
					if (IsPhoneNumberDefinedInColumn) fieldIsPhone = DisplayPhoneNumber(controlPanel, firstField, column);
					if (IsEmailAddressDefinedInColumn && !fieldIsPhone) fieldIsEmail = DisplayEmailAddress(controlPanel, firstField, key, column);
					if (!fieldIsPhone && !fieldIsEmail) 
						DisplayText(controlPanel, firstField, column);

					if (commaIdx > -1)
					{
						// The two characters of the "\r\n" pair are skipped. The length left
						// equals the total minus the first field minus 2, so "a\r\nb" gives "b".
						string rest = stringOfFields.Substring(commaIdx+2, stringOfFields.Length - firstField.Length - 2);
						{
							// Recursion handles one field per call until no '\r' is left, so the
							// depth grows with the number of fields in the cell.
							DisplayColumnFields(controlPanel, IsPhoneNumberDefinedInColumn, IsEmailAddressDefinedInColumn, rest, key, column);
						}
					}
				}
			}
		}

		private CSCaseList SortEntries(CSCaseList orig)
		{
			// The result is a copy in the original order; no reordering is done here. The DataView
			// sort decides the display order.
			CSCaseList sorted = new CSCaseList();
			foreach(CSCase cc in orig)
			{
				sorted.Add(cc);
			}
			return sorted;
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The designer setup runs before the base initialisation.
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

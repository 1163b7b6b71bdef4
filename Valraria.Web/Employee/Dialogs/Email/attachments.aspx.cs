using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.Email
{

	public class Attachments : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageFolderPath;
		protected System.Web.UI.WebControls.Label lblFileBrowseHeader;
		protected System.Web.UI.WebControls.FileUpload fileAttachment;
		protected System.Web.UI.WebControls.Label lblAddFileToList;
		protected System.Web.UI.WebControls.Button attach_file_btn;
		protected System.Web.UI.WebControls.Label lblCurrentAttachments;
		protected System.Web.UI.WebControls.ListBox atach_file_list;
		protected System.Web.UI.WebControls.Button remove_file_btn;
		protected System.Web.UI.WebControls.Button close_btn;
		protected System.Web.UI.WebControls.Label lblFileSize;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private string m_sAttachmentDir;
		private StrResourceMgr m_StrResMgr;
		private string attachmentFileNames;


		//=========================================================================
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["maxAb"] == null)
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			// Disable cache at page display time
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			m_sAttachmentDir = Request.QueryString["messageFolderPath"].ToString() + "Attachments\\";
			// the message's folder is made in the session's temp folder (ImapUtility.GetFolderPath)
			if (Session["TempFolder"] == null || !Path.GetFullPath(m_sAttachmentDir).StartsWith(Path.GetFullPath(Session["applicationPath"] + Session["TempFolder"].ToString()), StringComparison.Ordinal))
				throw new HttpException(403, "Forbidden");
			Directory.CreateDirectory(m_sAttachmentDir);

            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			//set label text
			pageTitle.Text				= m_StrResMgr.GetString(-1,"FLD_EMAIL_ATTACHMENT");
			lblFileBrowseHeader.Text	= m_StrResMgr.GetString(-1,"FLD_EMAIL_ATTACHMENT_CHOOSE_FILE");
			lblAddFileToList.Text		= m_StrResMgr.GetString(-1,"FLD_EMAIL_ATTACHMENT_ADD_FILE");
			attach_file_btn.Text		= m_StrResMgr.GetString(-1,"FLD_EMAIL_ATTACHMENT_ATTACH");
			lblCurrentAttachments.Text	= m_StrResMgr.GetString(-1,"FLD_EMAIL_ATTACHMENT_CURRENT_LIST"); 
			remove_file_btn.Text		= m_StrResMgr.GetString(-1,"GEN_DIALOG_REMOVE");
			close_btn.Text				= m_StrResMgr.GetString(-1,"GEN_DIALOG_CLOSE");

			int iAttachmentSize = 4096;
			if(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
			{
				iAttachmentSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
			} 
			if(iAttachmentSize <= 0)
			{
				iAttachmentSize = 4096;
			}
			lblFileSize.Text			= String.Format(m_StrResMgr.GetString(-1,"MSG_EMAIL_ATTACHMENT_FILE_SIZE"),iAttachmentSize); 

			if(IsPostBack)
				return; // skip the rest

			RefreshAttachList();
		}

		//=========================================================================
		private void RefreshAttachList()
		{
			attachmentFileNames = "";
			atach_file_list.Items.Clear();

			AddDirectoryFiles(m_sAttachmentDir);
			if(attachmentFileNames.EndsWith(", "))
				attachmentFileNames = attachmentFileNames.Substring(0, attachmentFileNames.LastIndexOf(", "));
			
			string sScript = @"var callee = (window.dialogArguments) ? window.dialogArguments : opener.window;
					                         callee.document.getElementById('hidAttachments').value = '" + attachmentFileNames + "';";
			RegisterStartupScript("updateFileNames", SessionVars.ScriptEnclose(sScript));
		}

		//=========================================================================
		/// Summary:
		/// Recursively adds all directorie's files to the file listbox.
		/// This function is used when a user adds an attachment in the email window,
		/// so that all previously added attachments are reloaded into the dialog window.
		/// 
		/// Parameters:
		/// 	sDirName:		path of directory.
		private void AddDirectoryFiles(string sDirName)
		{
			//get all the files of the directory
			string[] sFiles = Directory.GetFiles(sDirName);
			FileInfo file_info;
			foreach(string sFile in sFiles)
			{
				file_info = new FileInfo(sFile);

				//add the file to the listbox
				atach_file_list.Items.Add(new ListItem(file_info.Name, sFile));
				attachmentFileNames += file_info.Name.Replace("'", "\\'") + ", ";
			}

			//go through all the subdirs
			string[] sDirs = Directory.GetDirectories(sDirName);
			foreach(string sDir in sDirs)
			{
				//go into directory
				AddDirectoryFiles(sDir);
			}
		}

		//=========================================================================
		/// Summary:
		/// Closes the window.
		//Called By asp.net:
		///
		/// Parameters:
		///		sender:			object type.
		///		e:				event type.
		protected void btnClose_Click(object sender, System.EventArgs e)
		{
			//close window
			ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='1'; window.close();"));
		}

		//=========================================================================
		/// Summary:
		/// Removes the selected attachment from the list, and deletes it off of the disk.
		//Called By asp.net:
		///
		/// Parameters:
		///		sender:			object type.
		///		e:				event type.
		protected void btnRemoveFile_Click(object sender, System.EventArgs e)
		{
			if (Session["maxAb"] == null)
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			int nIndex = atach_file_list.Items.Count;
			for(int i=0; i<nIndex; i++)
			{					

				if(atach_file_list.Items[i].Selected == true)
				{
					try
					{
						File.Delete(atach_file_list.Items[i].Value);
					}
					catch(Exception)
					{
						string script = "alert('" + m_StrResMgr.GetString(-1,"MSG_FILE_NOT_ACCESSIBLE") + "');";
						ClientScript.RegisterStartupScript(this.GetType(), "FileNotAccessible", SessionVars.ScriptEnclose(script));
					}
				}
			}

			RefreshAttachList();
		}

		//=========================================================================
		/// Summary:
		/// Attaches a file to the attachment list
		//Called By asp.net:
		///
		/// Parameters:
		///		sender:			object type.
		///		e:				event type.
		protected void btnAttachFile_Click(object sender, System.EventArgs e)
		{
			if (Session["maxAb"] == null)
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			//if no file selected return
			//----------------------------------
			if(fileAttachment.FileName.Trim().Length == 0)
			{
				return;
			}

			//check file size, if greater then limit then exception is raised
			//----------------------------------------------------------------
			try
			{
				CheckFileSize();
			}
			catch(Exception ex)
			{
				SessionVars.Alert(this,"Error: " + ex.Message);
				return;
			}

			//generate unique directory to hold file (since directory is empty
			//no collision of file names can occur, which reddies the need for renaming files)
			//---------------------------------------------------------------------------------
			string sNewDir = "att" + (new Random((int)DateTime.Now.Ticks)).Next(10000000, 99999999).ToString() + "\\"; 
			Directory.CreateDirectory(m_sAttachmentDir + sNewDir);
			
			//save file users system
			//----------------------------------------------------------------
			fileAttachment.SaveAs(m_sAttachmentDir + sNewDir + fileAttachment.FileName);
			
			//clean up to prevent an IO locked error
			fileAttachment.Dispose();

			//update attachment list
			RefreshAttachList();
		}

		//=========================================================================
		/// Summary:
		/// Checks uploaded files size with the set limit size defined in the Web.config
		/// file. If the value is 0, skip this test, so the file can be any size.
		/// 
		///	Throws an error if the file limit is exceeded
		private void CheckFileSize()
		{
			// check limit
			//----------------------------------
			long fileSize	=	fileAttachment.FileContent.Length;
			int ctLimitSize = 4096; // default 4 Mb
			if(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
			{
				ctLimitSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
			}
			if(ctLimitSize < 0)
			{
				ctLimitSize = 4096;
			}
			if(ctLimitSize != 0 && fileSize > (ctLimitSize*1024))
			{
				throw new Exception(String.Format(m_StrResMgr.GetString(-1,"MSG_EXP_EMAIL_ATTACHMENT_FILE_SIZE"),Convert.ToInt32(fileSize/1024),ctLimitSize));
			}
		}

	}

}

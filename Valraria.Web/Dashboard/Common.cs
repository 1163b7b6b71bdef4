using Valraria.Administrator;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Web;
using Valraria.Web.UI;

namespace Valraria.Dashboard
{
	public class Common
	{
		public const double DBSize_WarningLevel_1 = .7*5*1024;
		public const double DBSize_WarningLevel_2 = 3891.2;

		public Common() {}

        /// <summary>
        /// This method Validates the ColumnSetupKey which is in Session.
        /// If passed colSetupSelctionFromSession is null, which is first time
        /// user access, it will return the current column setup for the grid.
        /// If the colSetupSelctionFromSession is in colsList, colSetupSelctionFromSession
        /// is returned. 
        /// If none of the above is true, DefaultColSetup is returned if any of them is
        /// in the list. Otherwise return the first one in the list.
        /// </summary>
        public string GetColumnSetupKey(Valraria.Web.UI.MaxGridBase grid,
            Valraria.Data.ColumnSetupList colsList, string defaultView,
            string colSetupSelectionFromSession)
        {
            string columnSetupKey = grid.CurrentColumnSetup;
            if (colSetupSelectionFromSession != null && colSetupSelectionFromSession != "")
            {
                columnSetupKey = colSetupSelectionFromSession;
            }

            //Validate it with colsList
            if (columnSetupKey != "" && colsList != null)
            {
                foreach (Valraria.Data.ColumnSetup cs in colsList)
                {
                    if (cs.Key.CompareTo(columnSetupKey) == 0)
                    {
                        return columnSetupKey;
                    }
                }
                columnSetupKey = "";
            }

            if (columnSetupKey == "" && colsList != null)
            {

                foreach (Valraria.Data.ColumnSetup cs in colsList)
                {
                    if (cs.Name.Value.ToUpper().CompareTo(defaultView.ToUpper()) == 0)
                    {
                        columnSetupKey = cs.Key;
                        break;
                    }
                }

                if (columnSetupKey == "" && colsList != null && colsList.Count > 0)
                {
                    columnSetupKey = colsList[0].Key;
                }
            }
            return columnSetupKey;
        }

		public void SaveShowHidden(Valraria.Data.AddressBookMaster MasterBook, string LoginString, string PageID, Preferences prefs, bool showHidden)
		{
			string cs = "DisplayInactiveUDFs_"+PageID.ToUpper();
			prefs.SetSetting(cs,showHidden?"1":"0");
			prefs.Save(MasterBook, LoginString);
		}
		public bool SetShowHidden(string PageID, Preferences prefs)
		{
			string cs = "DisplayInactiveUDFs_"+PageID.ToUpper();
			bool showHidden = false;
			try
			{
				Valraria.Data.ConfigSetting conf = prefs.GetSetting(cs);
				if (conf != null)
					showHidden = (conf.StringValue.Value == "1");
			} catch{}
			return showHidden;
		}

        public void SaveGridSize(Valraria.Web.UI.MaxPage maxPage, Preferences prefs, int GridSize)
		{
			string PageID = maxPage.PageID;
			Valraria.Data.AddressBookMaster MasterBook = maxPage.Master;
			string LoginString = maxPage.LoginString;
			string cs = "DefaultRecordsPerPage_"+PageID.ToUpper();
			prefs.SetSetting(cs,GridSize.ToString());
			prefs.Save(MasterBook, LoginString);
		}

        /// <summary>
        /// Set the grid size from the preferences.
        /// </summary>
        public void SetGridSize(string PageID, Valraria.Web.UI.MaxGridBase grid, Preferences prefs)
        {
            if (PageID == null)
                return;

            int imaxPageSize = 20;
            bool isPreview = true; // From old code, whether the pane is applet
            string cs = "DefaultRecordsPerPage_" + PageID.ToUpper();

            try
            {
                if (prefs.GetSetting(cs) != null)
                {
                    imaxPageSize = int.Parse(prefs.GetSetting(cs).StringValue.Value);
                }
                else
                {
                    prefs.SetSetting(cs, imaxPageSize.ToString());
                }
            }
            catch { }

            if (isPreview)
                grid.PageSize = (grid.PageRecPerPage == -1 ? imaxPageSize : grid.PageRecPerPage);
            else
                grid.PageSize = (grid.AppRecPerPage == -1 ? imaxPageSize : grid.AppRecPerPage);
        }

		public string StringWithEnd(string start, string end)
		{
			if (start != "")
				return start + end;
			else
				return "";
		}

		public string RecordsFoundStatusLine(int iRecordCount, StrResourceMgr strResMgr)
		{
			if (iRecordCount == 0)
				return strResMgr.GetString(-1,"MSG_COMM_NO_RECORD_FOUND");
			else if (iRecordCount == 1)
				return strResMgr.GetString(-1,"MSG_COMM_ONE_RECORD_FOUND");
			else
				return string.Format(strResMgr.GetString(-1,"MSG_COMM_MULTI_RECORD_FOUND"),iRecordCount);
		}

		public void AddFocusAttributes(System.Web.UI.WebControls.Button TheButton)
		{
		 TheButton.Attributes["onfocus"] = "IsCancelFocused=true;";
		 TheButton.Attributes["onblur"] = "IsCancelFocused=false;";
		}

		/// <summary>
		/// Gets globalization culture from configuration file
		/// </summary>
		/// <returns>globalization culture set by user; otherwsie, returns ""</returns>
		public static string GetGlobalizationCulture()
		{
			try
			{
				//Get application-level config settings
				System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration(HttpContext.Current.Request.ApplicationPath + "/web.config");

				//Check for globalization setting
				GlobalizationSection glob = (GlobalizationSection) config.GetSection("system.web/globalization");

				if(glob != null && !string.IsNullOrEmpty(glob.Culture))
				{
					return glob.Culture;
				}
				else
				{
					//If not set, get machine-level config settings
					config = WebConfigurationManager.OpenMachineConfiguration();

					//Check for globalization setting
					glob = (GlobalizationSection) config.GetSection("system.web/globalization");

					if(glob != null && !string.IsNullOrEmpty(glob.Culture))
					{
						return glob.Culture;
					}
					else
					{
						//If not set return empty string
						return "";
					}
				}
			}
			catch
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Class for storing images used in SFA/lists
	/// </summary>
	public class TypeImages
	{
		/// <summary>
		/// Contains image tags used in SFA/lists
		/// </summary>
		private System.Collections.Hashtable typeImages;

		/// <summary>
		/// Adds an image to hash table
		/// </summary>
		/// <param name="type">Code for the type of item</param>
		/// <param name="imageUrl">the image resource or URL of the item</param>
		public void Add(string type, string imageUrl)
		{
			if (typeImages == null)
			{
				typeImages = new System.Collections.Hashtable();
			}

			// Add the image to the hash table
			typeImages.Add(type, imageUrl);
		}

		/// <summary>
		/// Get an image for the given type, or return null/empty string if not found.
		/// </summary>
		/// <param name="type">The type code to retrieve.</param>
		/// <returns>An image path for the items found in type.</returns>
		public string GetImage(string type)
		{
			if (typeImages == null)
				return null;
			return typeImages[type] as string;
		}

		/// <summary>
		/// Get an image tag for the given type.
		/// </summary>
		/// <param name="type">The type code to retrieve.</param>
		/// <returns>An image tag.</returns>
		public ImageTag GetImageTag(string type)
		{
			return new ImageTag((typeImages == null ? null : typeImages[type] as string) ?? "");
		}
	}
}

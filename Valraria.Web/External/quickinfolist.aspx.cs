/*
 * Builds an HTML quick-info block for the current visitor and adds it to the page. Page_Load reads
 * the address book object and login string from session, creates a UDF access object and passes it
 * to GetQInfoString. GetQInfoString returns the session-cached text if there is any. Otherwise it
 * walks group rows and their child rows in a session DataSet, fills each child from GetFieldValue,
 * and stores the result back in session. Any failure produces an empty string, and that empty
 * string is cached too.
 */
using System;
using System.Data;
using System.Web.UI;


namespace Valraria.External
{
    public class QuickInfoList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.PlaceHolder qinfoPH;
        protected System.Web.UI.HtmlControls.HtmlForm quickinfoform;
        protected new System.Web.Profile.DefaultProfile Profile { get { return((System.Web.Profile.DefaultProfile)Context.Profile); } }
        protected new ASP.global_asax ApplicationInstance { get { return((ASP.global_asax)Context.ApplicationInstance); } }

        protected void Page_Load(object sender, System.EventArgs e)
        {
			try
			{
				// If "maxAb" or "loginString" is absent from session, the cast or ToString throws,
				// the error is logged and the placeholder stays empty.
				Valraria.Data.AddressBookMaster addressBook = (Valraria.Data.AddressBookMaster)Page.Session["maxAb"];
				Valraria.Data.UdfAccess udfAccess = addressBook.CreateUdfAccess(Page.Session["loginString"].ToString());
				qinfoPH.Controls.Add(new LiteralControl(GetQInfoString(Page, udfAccess)));
			}
			catch (Exception ex)
			{
				SessionVars.LogError("Quick Info page_load failed", ex);
			}
		}

		public static string GetQInfoString(Page p, Valraria.Data.UdfAccess pUdfAccess)
        {
            string qinfoString = "";
            // An absent "quickInfoText" key makes ToString throw on null, and that exception is
            // what marks the text as not cached.
            bool cached = true;
            //Check if cached
            try
            {
                qinfoString = p.Session["quickInfoText"].ToString();
            }
            catch(Exception) {cached = false;}
            if (cached)
            {
                return qinfoString;
            }
            //If not proceed
            try
            {
                qinfoString = "";

                Valraria.Data.MxFieldList AddressBookFields = pUdfAccess.ReadUdfList(p.Session["visitorKey"].ToString());
                Valraria.Data.MxFieldList ParentAddressBookFields = pUdfAccess.ReadUdfList(p.Session["visitorParentKey"].ToString());
                // loadQInfo is called before "_qinfoDS" is read from session.
                SessionVars.loadQInfo(p);
                DataSet qDS = (DataSet)p.Session["_qinfoDS"];
                DataTable groupsDT = qDS.Tables["Groups"];
                DataTable qinfoDT = qDS.Tables["QInfo"];
        	
                string groupString,detailString;
                int iTypeId;
                string fieldValue;
                // The outer loop runs over each child relation of the Groups table and the inner
                // loop over every group row, so each group is visited once per relation.
                foreach (DataRelation r in groupsDT.ChildRelations)
                {
                    foreach (DataRow g in groupsDT.Rows)
                    {
                        // The heading is held back until the group's first detail with a non-empty
                        // value is emitted, then cleared. For three children where only the second
                        // has a value, the output is the heading followed by that one detail, and
                        // groups with no values emit nothing.
                        groupString = "";
                        groupString += "<font size=\"4\">";
                        groupString += p.Server.HtmlEncode(g[1].ToString());
                        groupString += "</font><br>";
                        DataRow[] childRows = g.GetChildRows(r);
                        foreach (DataRow qi in childRows)
                        {
                            detailString = "<b>";
                            detailString += p.Server.HtmlEncode(qi[2].ToString());
                            detailString += "</b><br>";
                            iTypeId = 0;

                            try
                            {
                                // A non-numeric or DBNull type id makes Convert throw, which
                                // leaves 0, and that child is skipped.
                                iTypeId = Convert.ToInt32(qi[3]);
                            }
                            catch(Exception) { iTypeId = 0; }

                            if (iTypeId > 0)
                            {
                                fieldValue = GetFieldValue(p, AddressBookFields, ParentAddressBookFields, iTypeId);
                                if (fieldValue.Length > 0)
                                {
                                    if (groupString.Length > 0)
                                    {
                                        qinfoString += groupString;
                                        groupString = "";
                                    }
                                    detailString += fieldValue;
                                    detailString += "<br>";
                                    qinfoString += detailString;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // The text is reset to empty after a failure part-way through, and the session
                // line below still caches this empty result.
                qinfoString = "";
            }
            p.Session["quickInfoText"] = qinfoString;
            return qinfoString;
        }

        /// <summary>
        /// Returns bulleted HTML for the first field whose OptionListId equals iTypeId. The parent
        /// list is searched only when the visitor's own list has no match, and "" is returned when
        /// neither list matches.
        /// </summary>
        private static string GetFieldValue(Page p, Valraria.Data.MxFieldList pFieldList, Valraria.Data.MxFieldList pParentFieldList, int iTypeId)
        {
            string fieldValue = "";
            try
            {
                string bullet = "&nbsp;&bull;&nbsp;";
                bool addressBookFieldFound = false;
                foreach (Valraria.Data.MxField f in pFieldList)
                {
                    if (iTypeId == f.OptionListId)
                    {
                        fieldValue += bullet;
                        // Only an exact runtime type name of Valraria.Data.MxTable matches here,
                        // so derived types take the plain branch. Encoding runs before Replace, so
                        // the inserted markup stays unescaped. For example, "A, B" becomes
                        // "&nbsp;&bull;&nbsp;A<br>&nbsp;&bull;&nbsp;B<br>".
                        if (f.GetType().ToString().CompareTo("Valraria.Data.MxTable") == 0)
                        {
                            fieldValue += p.Server.HtmlEncode(f.ToFriendlyString(MaxData.GetPortalCultureString())).Replace(", ", "<br>"+bullet);
                        }
                        else
                        {
                            fieldValue += p.Server.HtmlEncode(f.ToFriendlyString(MaxData.GetPortalCultureString()));
                        }
                        fieldValue += "<br>";
                        addressBookFieldFound = true;
                        break;
                    }
                }
                if (!addressBookFieldFound)
                {
                    foreach (Valraria.Data.MxField f in pParentFieldList)
                    {
                        if (iTypeId == f.OptionListId)
                        {
                            fieldValue += bullet;
                            if (f.GetType().ToString().CompareTo("Valraria.Data.MxTable") == 0)
                            {
                                fieldValue += p.Server.HtmlEncode(f.ToFriendlyString(MaxData.GetPortalCultureString())).Replace(", ", "<br>" + bullet);
                            }
                            else
                            {
                                fieldValue += p.Server.HtmlEncode(f.ToFriendlyString(MaxData.GetPortalCultureString()));
                            }
                            fieldValue += "<br>";
                            break;
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Any error while reading or encoding a field yields "", so the caller drops that
                // detail line.
                fieldValue = "";
            }
            return fieldValue;
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit, and it currently does nothing.
        /// </summary>
        override protected void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent()
        {
        }
    }
}

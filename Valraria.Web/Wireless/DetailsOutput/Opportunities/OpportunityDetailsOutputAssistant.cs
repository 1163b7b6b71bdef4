/*
 * Builds the actions menu for an opportunity's details screen from its task, note, document and
 * UDF counts. The constructor stores its inputs and calls setActionsCombo, which picks one of two
 * layouts. In one, the count-bearing view items sit in the inherited actions dropdown and
 * actionsOnPage is empty; in the other, the dropdown leaves them out and they go into
 * actionsOnPage instead. Both layouts share the same add, edit, create, map and favorite list
 * items, and SetActions is called once both arrays are assigned.
 */
using System;
using System.Web.UI.MobileControls;
using System.Data;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.DetailsOutput.Opportunities
{
	/// <summary>
	/// Summary description for OpportunityDetailsOutput.
	/// </summary>
	public class OpportunityDetailsOutputAssistant : DetailsOutputAssistant
	{
		private Opportunity currentEntry;
		private StrResourceMgr m_StrMgr;
		/// <summary>
		/// Supplies the TaskCount, NoteCount, DocumentCount and UDFNonEmptyCount figures shown in
		/// the view item labels.
		/// </summary>
		private EntryCounts counts;

		/// <summary>
		/// counts and m_StrMgr must be set before setActionsCombo, which reads both along with the
		/// page session.
		/// </summary>
		public OpportunityDetailsOutputAssistant(Panel DetailsPanel, Opportunity CurrentEntry, EntryCounts Counts, StrResourceMgr strResourceMgr) : base(DetailsPanel,strResourceMgr)
		{
			currentEntry = CurrentEntry;
			counts = Counts;
			m_StrMgr = strResourceMgr;
			setActionsCombo();
		}

		private void setActionsCombo()
		{
			//if the user is on a Safari Browser, use the iPhone text for the create opportunity menu item
			string firstMenuItem = m_StrMgr.GetString(-1,"MNU_TXT_CREATE_OPPORTUNITY");
			// Convert.ToBoolean turns a missing session value into false, so the regular create
			// opportunity text is kept unless the flag under the key matching
			// SessionManagement.IsSafari is true. Despite its name, firstMenuItem labels the
			// AddOPPTY item, not the first entry.
			bool isSafari = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsSafari__"]);
			if(isSafari)
			{
				firstMenuItem = m_StrMgr.GetString(-1,"MNU_TXT_CREATE_OPPORTUNITY_IPHONE");
			}
			if (ShowViewOptionsInActionsDropDown())
			{
				// The dropdown layout has 24 items: the Actions header and blank item, a View
				// header with four count items, then the Add, Edit, create, map and Favorite List
				// groups. Each count label is its format string applied to itemsCount of the
				// matching count.
				actions = new ActionItem[]
					{						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
						new ActionItem(),																				   
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_VIEW")),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_TASKS"),itemsCount(counts.TaskCount)),"ViewTASKS",true),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_NOTES"),itemsCount(counts.NoteCount)),"ViewNOTES",true),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_DOCUMENTS"),itemsCount(counts.DocumentCount)),"ViewDOCUMENTS",true),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_UDFS"),itemsCount(counts.UDFNonEmptyCount)),"ViewUDFS",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ADD")),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NOTE"),"AddNOTE",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_TASK"),"AddTASK",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EDIT")),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_CONTACT"),"EditContact",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_PRODUCTS"),"EditProducts",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_CATEGORIES"),"EditCategories",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_SALES_TEAM"),"EditSalesTeam",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_COMPETITORS"),"EditCompetitors",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_PARTNERS"),"EditPartners",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_STATUS"),"EditStatus",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_MODIFY"),"MODIFY", false),
						new ActionItem(firstMenuItem,"AddOPPTY",false),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_DRAWMAP"),"DrawMap",false),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_FAVORITE_LIST")),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
					};
				// Set to an empty array so this layout shows no separate view links.
				actionsOnPage = new ActionItem[] 
					{
					};
			}
			else
			{	actions = new ActionItem[] 
					{						
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
						new ActionItem(),																				   
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ADD")),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NOTE"),"AddNOTE",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_TASK"),"AddTASK",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EDIT")),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_CONTACT"),"EditContact",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_PRODUCTS"),"EditProducts",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_CATEGORIES"),"EditCategories",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_SALES_TEAM"),"EditSalesTeam",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_COMPETITORS"),"EditCompetitors",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_PARTNERS"),"EditPartners",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_STATUS"),"EditStatus",true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_MODIFY"),"MODIFY", false),
						new ActionItem(firstMenuItem,"AddOPPTY",false),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_DRAWMAP"),"DrawMap", false),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_FAVORITE_LIST")),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
					};
				//Actions as Links
				actionsOnPage = new ActionItem[] 
					{																				   
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_TASKS"),itemsCount(counts.TaskCount)),"ViewTASKS",true),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_NOTES"),itemsCount(counts.NoteCount)),"ViewNOTES",true),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_DOCUMENTS"),itemsCount(counts.DocumentCount)),"ViewDOCUMENTS",true),
						new ActionItem(String.Format(m_StrMgr.GetString(-1,"MNU_STR_FORMAT_UDFS"),itemsCount(counts.UDFNonEmptyCount)),"ViewUDFS",true)
					};
			}
			// Runs once both branches have assigned actions and actionsOnPage. In the link layout
			// the dropdown holds 19 items and the four view items move to actionsOnPage.
			SetActions();
		}
	}
}

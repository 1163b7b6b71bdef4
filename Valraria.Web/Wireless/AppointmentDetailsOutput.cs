/*
 * Renders an appointment's detail rows and builds its actions menu from the appointment and its
 * entry counts. The constructor stores its inputs and then calls setActionsCombo, which fills the
 * inherited actions array and passes it on through SetActions. DisplayEMailField adds a label and
 * link row for one address and also leaves that address in session for the compose-email page.
 */
using System;
using System.Web.UI.MobileControls;
using System.Data;
using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;
using Valraria.Administrator;

namespace Valraria.Wireless
{
	/// <summary>
	/// Summary description for AppointmentDetailsOutput.
	/// </summary>
	public class AppointmentDetailsOutput : DetailsOutputAssistant
	{
		private AbEntryAccess abEntryAccess;
		private Appointment currentAppointment;
		private StrResourceMgr m_StrMgr;
		private EntryCounts counts;

		/// <summary>
		/// The fields are assigned before setActionsCombo runs because it reads counts,
		/// currentAppointment, abEntryAccess and m_StrMgr.
		/// </summary>
		public AppointmentDetailsOutput(Panel DetailsPanel, AbEntryAccess ABEntryAccess, Appointment CurrentAppt, EntryCounts Counts, StrResourceMgr strResourceMgr) : base(DetailsPanel,strResourceMgr)
		{
			abEntryAccess = ABEntryAccess;
			currentAppointment = CurrentAppt;
			counts = Counts;
			m_StrMgr = strResourceMgr;
			setActionsCombo();
		}

		/// <summary>
		/// Adds no row when desc or field is null or the address is empty. An empty description
		/// falls back to the GEN_TXT_EMAIL string, so the label reads that text followed by a
		/// colon.
		/// </summary>
		public void DisplayEMailField( MxString field, MxString desc, String sKey )
		{

			if (null != desc && null != field && 0 < field.Value.Length)
			{
				Label	oLabel = new Label();
				oLabel.Wrapping = Wrapping.NoWrap;
				oLabel.Font.Bold = BooleanOption.True;
				oLabel.Text = (0 < desc.Value.Length? desc.Value : m_StrMgr.GetString(-1,"GEN_TXT_EMAIL")) + ":";

				//Encode key for server transfer
				Encodable encoder = new Encodable(detailsPanel.MobilePage,"key",true,sKey);

				// Storing the context for the email so it is available on the
				// new pages (compose email on the input assistant).
				detailsPanel.MobilePage.Session["__email_to_field"] = field.Value;
				Link oLink = new Link();
				oLink.Wrapping = Wrapping.NoWrap;
				// The link target combines the encoded key with the address; the address has also
				// been stored under the same session key as SessionManagement.EMAIL_TO.
				oLink.NavigateUrl = UrlManagement.AppointmentWriteEmail(encoder,field.Value);
				oLink.Text = field.Value;
				DisplayRow(oLabel,oLink);
			}
		}

		private void setActionsCombo()
		{
			// With a parent type name, one view item per linked entry key goes between the fixed
			// items and the New Appointment and Modify items. Without one, the menu is a fixed
			// seven-item list.
			if(0 < counts.ParentTypeName.Length)
			{
				actions = new ActionItem[] 
					{
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
						new ActionItem(),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EDIT_PRODUCTS"),"EditProducts"),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EDIT_CATEGORIES"),"EditCategories"),
						new ActionItem()
					};
				// An ArrayList lets the per-entry items be appended; with two entry keys the menu
				// ends with 5 + 2 + 2 = 9 items.
				System.Collections.ArrayList actionsArr = new System.Collections.ArrayList(actions);
				for(int i=0; i<currentAppointment.AbEntryKeys.Count; i++)
				{
					// Keys of any type other than the three cases below keep this label. Contacts
					// start as unidentified and take their name only when the lookup returns one.
					String actionText = "[Access denied]";
					String aEntryKey = currentAppointment.AbEntryKeys[i].ToString();
					switch(ObjectType.GetObjectType(aEntryKey))
					{
						case ObjectType.OBJTYPE_ABENTRY:
						case ObjectType.OBJTYPE_INDIVIDUAL:
							actionText = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess,aEntryKey));
							break;
						case ObjectType.OBJTYPE_CONTACT:
							actionText = "unidentified contact";
							Contact aContact = (Contact)MaxData.getEntryByKey(abEntryAccess,aEntryKey);
							if(null != aContact)
							{
								actionText = MaxData.getEntryName(aContact);
							}
							break;
					}
					// Every entry item carries the same ViewABENTRY action and differs only in its
					// text.
					actionsArr.Add(new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_VIEW_ABENTRY")+actionText,"ViewABENTRY"));
				}
				actionsArr.Add(new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NEW_APPT"),"AddAPPT"));
				actionsArr.Add(new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_MODIFY"),"MODIFY"));
				actions = (ActionItem[])actionsArr.ToArray(typeof(ActionItem));
			}
			else
			{
				actions = new ActionItem[] 
					{
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
						new ActionItem(),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EDIT_PRODUCTS"),"EditProducts"),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_EDIT_CATEGORIES"),"EditCategories"),
						new ActionItem(),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NEW_APPT"),"AddAPPT"),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_MODIFY"),"MODIFY")
					};
			}

			SetActions();
		}
	}
}

/*
 * Looks up the controls of a write-email panel by fixed IDs and exposes them as typed public
 * fields. PrefillLists then fills the priority list and the two note option lists. The constructor
 * must run against a panel whose content holds these controls before any field or PrefillLists is
 * used.
 */
using System.Text;
using System.Web.UI.MobileControls;
using Valraria.Administrator;
using Form = System.Web.UI.MobileControls.Form;

namespace Valraria.Wireless.PanelControls.ABook.WriteEmail
{
    public class PanelControls
    {
        /// <summary>
        /// These IDs must match the IDs of the controls in the panel's content. A missing control
        /// leaves its field null, and a control of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        const string HEADER_CTRL_ID = "header";
        const string MAINTOADDR_CTRL_ID = "maintoaddr";
        const string TO_CTRL_ID = "to";
        const string CC_CTRL_ID = "cc";
        const string BCC_CTRL_ID = "bcc";
        const string SUBJECT_CTRL_ID = "subject";
        const string ATTACHMENT_CTRLLBL_ID = "lblAttachment";
        const string ATTACHMENT_CTRL_ID = "attachment";

        const string BODY_CTRL_ID = "body";
        const string PRIORITY_CTRL_ID = "priority";
        const string TEXTFORNOTE_CTRL_ID = "textfornote";
        const string INCLUDEBODY_CTRL_ID = "includebody";
        const string SAVEDOCUMENT_CTRL_ID = "savedocument";

        StrResourceMgr m_StrMgr;

        public Label Header;
        public Label MainToAddr;
        public TextBox To;
        public TextBox Cc;
        public TextBox Bcc;
        public TextBox Subject;
        public Label LabelAttachment;
        public Label Attachment;
        public MiveNex.MultiLineInput Body;
        public SelectionList Priority;
        public TextBox TextForNote;
        public SelectionList IncludeBodyInNote;
        public SelectionList SaveDocument;

        public PanelControls(Panel panel, StrResourceMgr strResourceMgr)
        {
            // Used only by PrefillLists, for the localized captions of the two option lists.
            m_StrMgr = strResourceMgr;
            Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            MainToAddr = (Label)panel.Content.FindControl(MAINTOADDR_CTRL_ID);
            To = (TextBox)panel.Content.FindControl(TO_CTRL_ID);
            Cc = (TextBox)panel.Content.FindControl(CC_CTRL_ID);
            Bcc = (TextBox)panel.Content.FindControl(BCC_CTRL_ID);
            Subject = (TextBox)panel.Content.FindControl(SUBJECT_CTRL_ID);
            LabelAttachment = (Label)panel.Content.FindControl(ATTACHMENT_CTRLLBL_ID);
            Attachment = (Label)panel.Content.FindControl(ATTACHMENT_CTRL_ID);
            Body = (MiveNex.MultiLineInput)panel.Content.FindControl(BODY_CTRL_ID);
            Priority = (SelectionList)panel.Content.FindControl(PRIORITY_CTRL_ID);
            TextForNote = (TextBox)panel.Content.FindControl(TEXTFORNOTE_CTRL_ID);
            IncludeBodyInNote = (SelectionList)panel.Content.FindControl(INCLUDEBODY_CTRL_ID);
            SaveDocument = (SelectionList)panel.Content.FindControl(SAVEDOCUMENT_CTRL_ID);
        }

		public void PrefillLists()
		{
			// Priority values run from 0 to 2 with Normal preselected. These captions are fixed
			// English text and do not come from the resource manager.
			MobileListItem l = new MobileListItem("Low", "0");
			MobileListItem n = new MobileListItem("Normal", "1"); n.Selected = true;
			MobileListItem h = new MobileListItem("High", "2");

			Priority.Items.Add(l);
			Priority.Items.Add(n);
			Priority.Items.Add(h);

            // Each of these lists gets a single item with value 1. Each call appends to what the
            // lists already hold.
            IncludeBodyInNote.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_EMAIL_INCLUDE_BODY"), "1"));
            SaveDocument.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_EMAIL_SAVE_COPY"), "1"));
		}
    }
}

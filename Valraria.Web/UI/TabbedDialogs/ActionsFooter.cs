using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI.ActionsFooter
{
	public enum MaxActionEnum
	{
		None,
		Insert,
		Update,
		Edit,
		Delete,
		Cancel,
		Save,
		Close,
		Refresh,
		Add,
		Copy,
		Download,
		Find,
		New,
		// the case dialog's own actions, passed to its tab pages
		View,
		NewEntry,
		OpenEntry,
		CloseEntry,
		DeleteEntry,
		SaveEntry,
		SaveAndClose,
		// the names of the campaign dialogs: OK saves the tab page, SAVE is the footer's OK, ADD its Edit
		OK = Save,
		MaxActionOk = Save,
		SAVE = Update,
		ADD = Edit,
		CANCEL = Cancel,
		CLOSE = Close,
		DOWNLOAD = Download,
		// the names of the customer portal's older entry tab: IGNORE drops the changes
		EDIT = Edit,
		IGNORE = Cancel,
		NEW = New,
		// the names of the case dialog's basic tab
		actionSave = Save,
		actionCancel = Cancel,
		actionClose = Close,
		actionSaveAndClose = SaveAndClose,
		// the names of the customer portal's notes tab: back leaves the tab, del deletes the ticked notes
		back = Close,
		add = Add,
		save = Save,
		cancel = Cancel,
		del = Delete,
		edit = Edit
	}

	public class MaxActionEventArgs : EventArgs
	{
		public MaxActionEnum ActionButton;

		public MaxActionEventArgs(MaxActionEnum actionButton) { ActionButton = actionButton; }
	}

	/// <summary>
	/// The buttons at the foot of a tabbed dialog: Edit and Close while it views its entry, OK and Cancel
	/// while it edits one. A click raises Action with the button (OK as Update; the dialog makes it Insert for a new entry).
	/// </summary>
	public partial class MaxActionsFooter : WebControl, INamingContainer
	{
		public delegate void ActionEventHandler(object sender, MaxActionEventArgs args);
		public event ActionEventHandler Action;

		private readonly Button btnAdd = new Button(), btnEdit = new Button(), btnDelete = new Button(), btnClose = new Button(),
			btnDownload = new Button(), btnSave = new Button(), btnOK = new Button(), btnCancel = new Button();

		public MaxActionsFooter() : base(HtmlTextWriterTag.Div)
		{
			CssClass = "actions_footer";
		}

		public void SetAddBtnText(string text) { btnAdd.Text = text; }
		public void SetEditBtnText(string text) { btnEdit.Text = text; }
		public void SetDeleteBtnText(string text) { btnDelete.Text = text; }
		public void SetCloseBtnText(string text) { btnClose.Text = text; }
		public void SetDownloadBtnText(string text) { btnDownload.Text = text; }
		public void SetSaveBtnText(string text) { btnSave.Text = text; }
		public void setOKBtnText(string text) { btnOK.Text = text; }

		/// <summary>The script that posts the page back as a click on OK.</summary>
		public string GetSaveButtonPostbackReference() { return Page.ClientScript.GetPostBackEventReference(btnOK, ""); }
		public void SetCancelBtnText(string text) { btnCancel.Text = text; }

		public void DisableCancelButton() { btnCancel.Enabled = false; }

		/// <summary>The footer's button for an action: Edit, Update (OK), Save (OK), Cancel, Close.</summary>
		public Button GetButton(MaxActionEnum action)
		{
			switch (action)
			{
				case MaxActionEnum.Edit: return btnEdit;
				case MaxActionEnum.Update:
				case MaxActionEnum.Save: return btnOK;
				case MaxActionEnum.Cancel: return btnCancel;
				case MaxActionEnum.Close: return btnClose;
				case MaxActionEnum.Insert: return btnAdd;
				case MaxActionEnum.Delete: return btnDelete;
				default: return btnDownload;
			}
		}

		/// <summary>Shows the buttons of the dialog's mode.</summary>
		public void SwitchMode()
		{
			bool edit = ((MaxTabbedDialog)Page).Mode == MaxTabbedDialogMode.Edit;
			btnEdit.Visible = btnClose.Visible = !edit;
			btnOK.Visible = btnCancel.Visible = edit;
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			AddButton(btnEdit, "btnEdit", MaxActionEnum.Edit);
			AddButton(btnOK, "btnOK", MaxActionEnum.Update);
			AddButton(btnCancel, "btnCancel", MaxActionEnum.Cancel);
			btnClose.ID = "btnClose";
			btnClose.OnClientClick = "window.close();return false;";
			Controls.Add(btnClose);
		}

		private void AddButton(Button button, string id, MaxActionEnum action)
		{
			button.ID = id;
			// after Edit the footer shows the buttons of the mode the dialog took, also where the dialog binds nothing on Edit
			button.Click += delegate { if (Action != null) Action(this, new MaxActionEventArgs(action)); if (action == MaxActionEnum.Edit) SwitchMode(); };
			Controls.Add(button);
		}
	}
}

/*
 * Base for wizard pages that exchange data with the installer through the INI file chosen by
 * WizardPageId. OnLoad takes the window text, title and subtitle from that file when they are
 * non-empty. Next runs ValidateInput and then the overridable OnNext_Clicked, which pages extend
 * to write their parameters before calling the base. Back writes its action at once.
 * m_ActionWritten ensures each close records exactly one action: any close not made through Back
 * or Next is recorded as Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SetupHelper.Forms
{
    /// <summary>
    /// A page of the setup wizard, shown by the installer with "ShowDialog &lt;page id&gt;". Its
    /// parameters are kept in the [Page] section of its INI file (&lt;page id&gt;.ini beside the
    /// program), where the installer reads them; the titles come from the [Common] section when the
    /// installer writes them there, and the button the user leaves the page with is written back as
    /// [Common] Action (Back, Next or Cancel).
    /// </summary>
    public class SetupWizardBase : Form
    {
        protected Panel panTop;
        protected Label lblTitle;
        protected Label lblSubTitle;
        protected Panel panMain;
        protected Panel panBottom;
        protected Button btnBack;
        protected Button btnNext;
        protected Button btnCancel;

        /// <summary>
        /// Set once Back or Next has written its action, so OnFormClosing does not overwrite it
        /// with Cancel.
        /// </summary>
        private bool m_ActionWritten;

        public SetupWizardBase()
        {
            InitializeComponent();
        }

        public virtual string WizardPageId
        {
            get { return null; }
        }

        public string IniFile
        {
            get { return INIHelper.GetIniFile(WizardPageId); }
        }

        public void ReadArguments(List<string> args)
        {
            // Copies the list to an array for ParseArguments, which does nothing unless a page
            // overrides it.
            ParseArguments(args.ToArray());
        }

        protected virtual void ParseArguments(string[] args)
        {
        }

        protected virtual bool ValidateInput()
        {
            return true;
        }

        public string GetPageParameter(string paraName)
        {
            return INIHelper.GetPageParameter(paraName, IniFile);
        }

        public void WritePageParameter(string paraName, string value)
        {
            INIHelper.WritePageParameter(paraName, value, IniFile);
        }

        protected override void OnLoad(EventArgs e)
        {
            string text = INIHelper.GetPageTitle(IniFile);
            if (text != "")
                this.Text = text;
            text = INIHelper.GetTitle(IniFile);
            if (text != "")
                lblTitle.Text = text;
            text = INIHelper.GetSubTitle(IniFile);
            if (text != "")
                lblSubTitle.Text = text;
            base.OnLoad(e);
        }

        protected virtual void OnNext_Clicked(object sender, EventArgs e)
        {
            CloseWithAction(WizardPageAction.Next);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // When validation fails nothing is written and the page stays open.
            if (ValidateInput())
            {
                OnNext_Clicked(sender, e);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            CloseWithAction(WizardPageAction.Back);
        }

        private void CloseWithAction(WizardPageAction action)
        {
            // The action must be written and flagged before Close, because Close runs
            // OnFormClosing, which checks the flag.
            INIHelper.WriteAction(IniFile, action);
            m_ActionWritten = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Reached by the Cancel button, whose DialogResult closes a modal form without a click
            // handler, and by any other close, such as the window's close box.
            if (!m_ActionWritten)
            {
                INIHelper.WriteAction(IniFile, WizardPageAction.Cancel);
                m_ActionWritten = true;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.panTop = new Panel();
            this.lblTitle = new Label();
            this.lblSubTitle = new Label();
            this.panMain = new Panel();
            this.panBottom = new Panel();
            this.btnBack = new Button();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.panTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();

            this.panTop.BackColor = SystemColors.Window;
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Controls.Add(this.lblSubTitle);
            this.panTop.Location = new Point(0, 0);
            this.panTop.Size = new Size(516, 58);

            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Size = new Size(490, 18);

            this.lblSubTitle.Location = new Point(24, 31);
            this.lblSubTitle.Size = new Size(478, 18);

            this.panMain.Location = new Point(0, 58);
            this.panMain.Size = new Size(516, 318);

            this.panBottom.Controls.Add(this.btnBack);
            this.panBottom.Controls.Add(this.btnNext);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Location = new Point(0, 376);
            this.panBottom.Size = new Size(516, 45);

            this.btnBack.Location = new Point(255, 11);
            this.btnBack.Size = new Size(75, 23);
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);

            this.btnNext.Location = new Point(336, 11);
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(429, 11);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnNext;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(516, 421);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.panTop.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lets the user choose between installing a new database server instance and naming an existing
 * server, and keeps that choice in the page's INI parameters. On load it restores the radio
 * selection and server name from DbOption and DbServer. The name box is enabled only while "use
 * existing" is checked. Next validates first and then writes both parameters before the base class
 * closes the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SetupHelper.Forms
{
    /// <summary>
    /// Wizard page that chooses the database server: the SQL Server Express instance that setup
    /// installs (InstSQLEngine), or an existing server given by name. The choice is stored as the
    /// page parameters DbOption ("InstallNew" or "UseExisting") and DbServer.
    /// </summary>
    public class FrmDbServerOption : SetupWizardBase
    {
        private RadioButton rbInstallNew;
        private RadioButton rbUseExisting;
        private Label lblServer;
        private TextBox txtServer;

        public override string WizardPageId
        {
            get { return Program.WizardPageId.MaxSelectDbOption.ToString(); }
        }

        public FrmDbServerOption()
        {
            InitializeComponent();
        }

        private void FrmDbServerOption_Load(object sender, EventArgs e)
        {
            // The comparison ignores case; any other value, empty included, leaves the install-new
            // button checked as the designer set it.
            rbUseExisting.Checked = (String.Compare(GetPageParameter("DbOption"), "UseExisting", true) == 0);
            txtServer.Text = GetPageParameter("DbServer");
            txtServer.Enabled = rbUseExisting.Checked;
        }

        private void rbUseExisting_CheckedChanged(object sender, EventArgs e)
        {
            txtServer.Enabled = rbUseExisting.Checked;
        }

        protected override bool ValidateInput()
        {
            // Trim makes a name of only spaces count as blank; returning false keeps the page
            // open.
            if (rbUseExisting.Checked && txtServer.Text.Trim() == "")
            {
                MessageBox.Show("Database server name cannot be blank.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        protected override void OnNext_Clicked(object sender, EventArgs e)
        {
            WritePageParameter("DbOption", rbUseExisting.Checked ? "UseExisting" : "InstallNew");
            // The name is cleared when installing new, so a name typed earlier is not left behind.
            WritePageParameter("DbServer", rbUseExisting.Checked ? txtServer.Text.Trim() : "");
            base.OnNext_Clicked(sender, e);
        }

        private void InitializeComponent()
        {
            this.rbInstallNew = new RadioButton();
            this.rbUseExisting = new RadioButton();
            this.lblServer = new Label();
            this.txtServer = new TextBox();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            this.lblTitle.Text = "Valraria Components Settings";
            this.lblSubTitle.Text = "Database server";
            this.rbInstallNew.AutoSize = true;
            this.rbInstallNew.Checked = true;
            this.rbInstallNew.Location = new Point(24, 24);
            this.rbInstallNew.Text = "&Install SQL Server Express";
            this.rbUseExisting.AutoSize = true;
            this.rbUseExisting.Location = new Point(24, 54);
            this.rbUseExisting.Text = "&Use an existing database server";
            this.rbUseExisting.CheckedChanged += new EventHandler(this.rbUseExisting_CheckedChanged);
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new Point(42, 87);
            this.lblServer.Text = "&Server name:";
            this.txtServer.Location = new Point(136, 84);
            this.txtServer.Size = new Size(277, 21);
            this.panMain.Controls.Add(this.rbInstallNew);
            this.panMain.Controls.Add(this.rbUseExisting);
            this.panMain.Controls.Add(this.lblServer);
            this.panMain.Controls.Add(this.txtServer);
            this.Name = "FrmDbServerOption";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Valraria Components Settings - Database server";
            this.Load += new EventHandler(this.FrmDbServerOption_Load);
            this.panMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

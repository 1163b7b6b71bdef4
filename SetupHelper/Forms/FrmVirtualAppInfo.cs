/*
 * Collects a name and an enabled flag for several virtual directories (web access, administrator,
 * customer, partner, wireless) plus a reporter name, and keeps them as wizard page parameters. On
 * load the fields are refilled from stored parameters, and the reporter field is hidden when the
 * edition is Group. The edition defaults to Enterprise and changes only through the "/e" argument
 * in ParseArguments. On Next, ValidateInput requires every shown name to be non-blank and unique,
 * ignoring case, and OnNext_Clicked writes the trimmed values before handing on to the base
 * wizard.
 */
using System;
using System.Windows.Forms;
using System.DirectoryServices;

namespace SetupHelper.Forms
{
    public class FrmVirtualAppInfo : SetupWizardBase
    {
        /// <summary>
        /// The numeric values 1 and 2 are what the "/e" argument is compared against, so changing
        /// them changes the accepted command-line values.
        /// </summary>
        private enum DorviRaEdition
        { 
            Enterprise = 1,
            Group = 2
        };

        /// <summary>
        /// Group edition hides the reporter label and text box, skips both reporter checks and does
        /// not write ReporterName.
        /// </summary>
        private DorviRaEdition m_Edition;

        #region Components Designer generated
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckEmployee;
		private System.Windows.Forms.TextBox txtAdminName;
		private System.Windows.Forms.TextBox txtEmployeeName;
		private System.Windows.Forms.Label lblAdmin;
		private System.Windows.Forms.Label lblEmployee;
		private System.Windows.Forms.CheckBox ckAdmin;
		private System.Windows.Forms.CheckBox ckWireless;
		private System.Windows.Forms.CheckBox ckCustomer;
		private System.Windows.Forms.CheckBox ckPartner;
		private System.Windows.Forms.TextBox txtWirelessName;
		private System.Windows.Forms.TextBox txtPartnerName;
		private System.Windows.Forms.TextBox txtCustomerName;
		private System.Windows.Forms.Label lblWireless;
		private System.Windows.Forms.Label lblPartner;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtReporterName;
        private System.Windows.Forms.Label lblReporter;
        #endregion

        public override string WizardPageId
		{
            // The page id is the enum member's name as text, not its numeric value.
            get { return Program.WizardPageId.MaxConfigureVirtualApps.ToString(); }
		}
        
        public FrmVirtualAppInfo()
		{
			InitializeComponent();

            m_Edition = DorviRaEdition.Enterprise;
		}

        private void FrmVirtualAppInfo_Load(object sender, EventArgs e)
        {

            // Stored values are restored only when a non-empty WebAccessName exists; otherwise the
            // designer defaults stay, such as "ValrariaWebAccess", with every box unchecked.
            if (!String.IsNullOrEmpty(GetPageParameter("WebAccessName")))
            {
                this.txtEmployeeName.Text = GetPageParameter("WebAccessName");
                // Only the exact string produced by true.ToString() ("True") checks the box; a
                // missing or any other value leaves it unchecked.
                this.ckEmployee.Checked = (GetPageParameter("WebAccessEnabled") == true.ToString());

                this.txtAdminName.Text = GetPageParameter("AdminName");
                this.ckAdmin.Checked = (GetPageParameter("AdminEnabled") == true.ToString());

                this.txtCustomerName.Text = GetPageParameter("CustomerName");
                this.ckCustomer.Checked = (GetPageParameter("CustomerEnabled") == true.ToString());

                this.txtPartnerName.Text = GetPageParameter("PartnerName");
                this.ckPartner.Checked = (GetPageParameter("PartnerEnabled") == true.ToString());

                this.txtWirelessName.Text = GetPageParameter("WirelessName");
                this.ckWireless.Checked = (GetPageParameter("WirelessEnabled") == true.ToString());

                // ReporterName is restored even in Group edition, where the text box is then
                // hidden.
                this.txtReporterName.Text = GetPageParameter("ReporterName");
            }

            if (m_Edition == DorviRaEdition.Group)
            {
                // The chained assignment hides both the label and the text box; the text stays in
                // the box but is neither validated nor written.
                this.lblReporter.Visible = this.txtReporterName.Visible = false;
            }
        }

        protected override void ParseArguments(string[] args)
        {
            // A trailing "/e" with no value after it fails the bounds check and is ignored.
            for (int index = 0; index < args.Length; index++)
            {
                string arg = args[index];
                //arguments required for proper functionality
                if (arg == "/e" && (index + 1) < args.Length)
                {
                    //e: dorvira edition value
                    //use try / catch to make this function easier to maintain
                    try
                    {
                        // The pre-increment consumes the value, so it is not scanned again as a
                        // flag. A non-numeric or out-of-range value makes Convert.ToInt16 throw,
                        // and the empty catch swallows it. Numbers other than 1 or 2 are ignored
                        // the same way. Example: "/e 2" gives Group, while "/e 7" or "/e x" leaves
                        // the edition unchanged.
                        arg = args[++index];
                        if (Convert.ToInt16(arg) == (int)DorviRaEdition.Enterprise)
                            m_Edition = DorviRaEdition.Enterprise;
                        else if (Convert.ToInt16(arg) == (int)DorviRaEdition.Group)
                            m_Edition = DorviRaEdition.Group;
                    }
                    catch { };
                }
            }
        }

        protected override void OnNext_Clicked(object sender, EventArgs e)
        {
            // Names are saved trimmed, so "  Portal " is stored as "Portal". The flags are stored
            // as "True" or "False", which is the form the Load handler compares against.
            WritePageParameter("WebAccessName", txtEmployeeName.Text.Trim());
            WritePageParameter("WebAccessEnabled", ckEmployee.Checked.ToString());

            WritePageParameter("AdminName", txtAdminName.Text.Trim());
            WritePageParameter("AdminEnabled", ckAdmin.Checked.ToString());

            WritePageParameter("CustomerName", txtCustomerName.Text.Trim());
            WritePageParameter("CustomerEnabled", ckCustomer.Checked.ToString());

            WritePageParameter("PartnerName", txtPartnerName.Text.Trim());
            WritePageParameter("PartnerEnabled", ckPartner.Checked.ToString());

            WritePageParameter("WirelessName", txtWirelessName.Text.Trim());
            WritePageParameter("WirelessEnabled", ckWireless.Checked.ToString());

            // In Group edition ReporterName is not written, so any value stored earlier is left as
            // it was.
            if (m_Edition == DorviRaEdition.Enterprise)
                WritePageParameter("ReporterName", txtReporterName.Text.Trim());

            // The base handler runs after all parameters are written.
            base.OnNext_Clicked(sender, e);
        }

        protected override bool ValidateInput()
        {
            // A null value means no problem has been found yet. Each later check runs only while
            // it is still null, so only the first problem is shown.
            string sError = null;
            // Trimming first means a name made only of spaces counts as blank.
            if (String.IsNullOrEmpty(txtEmployeeName.Text.Trim()))
            {
                sError = String.Format("{0} name cannot be blank.", "Valraria Web Access");
            }

            if (sError == null && String.IsNullOrEmpty(txtAdminName.Text.Trim()))
            {
                sError = String.Format("{0} name cannot be blank.", "Web Access Administrator");
            }

            if (sError == null && String.IsNullOrEmpty(txtCustomerName.Text.Trim()))
            {
                sError = String.Format("{0} name cannot be blank.", "Customer Access");
            }

            if (sError == null && String.IsNullOrEmpty(txtPartnerName.Text.Trim()))
            {
                sError = String.Format("{0} name cannot be blank.", "Partner Access");
            }

            if (sError == null && String.IsNullOrEmpty(txtWirelessName.Text.Trim()))
            {
                sError = String.Format("{0} name cannot be blank.", "Wireless Access");
            }

            if (sError == null && (m_Edition == DorviRaEdition.Enterprise) && String.IsNullOrEmpty(txtReporterName.Text.Trim()))
            {
                sError = String.Format("{0} name cannot be blank.", "Reporter");
            }

            if (sError == null && (m_Edition == DorviRaEdition.Enterprise))
            {
                // The comparisons ignore case, so "reporter" and "Reporter" clash. Each name is
                // checked against every name checked after it: 5+4+3+2+1 = 15 pairs with the
                // reporter, or 10 in Group edition. Every pair is therefore covered exactly once.
                if (String.Compare(txtReporterName.Text.Trim(), txtWirelessName.Text.Trim(), true) == 0
                    || String.Compare(txtReporterName.Text.Trim(), txtPartnerName.Text.Trim(), true) == 0
                    || String.Compare(txtReporterName.Text.Trim(), txtCustomerName.Text.Trim(), true) == 0
                    || String.Compare(txtReporterName.Text.Trim(), txtAdminName.Text.Trim(), true) == 0
                    || String.Compare(txtReporterName.Text.Trim(), txtEmployeeName.Text.Trim(), true) == 0)
                {
                    sError = String.Format("{0} name already exists. Provide unique virtual directory name.", "Reporter");
                }
            }

            if (sError == null)
            {
                if (String.Compare(txtWirelessName.Text.Trim(), txtPartnerName.Text.Trim(), true) == 0
                    || String.Compare(txtWirelessName.Text.Trim(), txtCustomerName.Text.Trim(), true) == 0
                    || String.Compare(txtWirelessName.Text.Trim(), txtAdminName.Text.Trim(), true) == 0
                    || String.Compare(txtWirelessName.Text.Trim(), txtEmployeeName.Text.Trim(), true) == 0)
                {
                    sError = String.Format("{0} name already exists. Provide unique virtual directory name.", "Wireless Access");
                }
            }

            if (sError == null)
            {
                if (String.Compare(txtPartnerName.Text.Trim(), txtCustomerName.Text.Trim(), true) == 0
                    || String.Compare(txtPartnerName.Text.Trim(), txtAdminName.Text.Trim(), true) == 0
                    || String.Compare(txtPartnerName.Text.Trim(), txtEmployeeName.Text.Trim(), true) == 0)
                {
                    sError = String.Format("{0} name already exists. Provide unique virtual directory name.", "Partner Access");
                }
            }

            if (sError == null)
            {
                if (String.Compare(txtCustomerName.Text.Trim(), txtAdminName.Text.Trim(), true) == 0
                    || String.Compare(txtCustomerName.Text.Trim(), txtEmployeeName.Text.Trim(), true) == 0)
                {
                    sError = String.Format("{0} name already exists. Provide unique virtual directory name.", "Customer Access");
                }
            }

            if (sError == null && String.Compare(txtAdminName.Text.Trim(), txtEmployeeName.Text.Trim(), true) == 0)
            {
                sError = String.Format("{0} name already exists. Provide unique virtual directory name.", "Administrator");
            }

            if (sError != null)
            {
                // The message box uses the form's own title as its caption.
                MessageBox.Show(sError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
            // True lets the wizard continue; false keeps the user on this page.
            return (sError == null);
        }

        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit Dispose call, not from a
            // finalizer.
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the two group boxes and their controls and places them in panMain, which comes
        /// from the base class. It also sets the default directory names used when nothing is
        /// stored and wires Load to FrmVirtualAppInfo_Load. An "&amp;" in a label's text marks its
        /// access key, for example Alt+R for Reporter.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVirtualAppInfo));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckAdmin = new System.Windows.Forms.CheckBox();
            this.ckEmployee = new System.Windows.Forms.CheckBox();
            this.txtAdminName = new System.Windows.Forms.TextBox();
            this.txtEmployeeName = new System.Windows.Forms.TextBox();
            this.lblAdmin = new System.Windows.Forms.Label();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtReporterName = new System.Windows.Forms.TextBox();
            this.lblReporter = new System.Windows.Forms.Label();
            this.ckWireless = new System.Windows.Forms.CheckBox();
            this.ckCustomer = new System.Windows.Forms.CheckBox();
            this.ckPartner = new System.Windows.Forms.CheckBox();
            this.txtWirelessName = new System.Windows.Forms.TextBox();
            this.txtPartnerName = new System.Windows.Forms.TextBox();
            this.txtCustomerName = new System.Windows.Forms.TextBox();
            this.lblWireless = new System.Windows.Forms.Label();
            this.lblPartner = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.panMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.TabIndex = 0;
            // 
            // btnNext
            // 
            this.btnNext.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Valraria Components Settings";
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.TabIndex = 1;
            this.lblSubTitle.Text = "Virtual directory name and accessibility";
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.groupBox2);
            this.panMain.Controls.Add(this.groupBox1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckAdmin);
            this.groupBox1.Controls.Add(this.ckEmployee);
            this.groupBox1.Controls.Add(this.txtAdminName);
            this.groupBox1.Controls.Add(this.txtEmployeeName);
            this.groupBox1.Controls.Add(this.lblAdmin);
            this.groupBox1.Controls.Add(this.lblEmployee);
            this.groupBox1.Location = new System.Drawing.Point(12, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Valraria Web Access virtual directory name and accessibility";
            // 
            // ckAdmin
            // 
            this.ckAdmin.AutoSize = true;
            this.ckAdmin.Location = new System.Drawing.Point(419, 49);
            this.ckAdmin.Name = "ckAdmin";
            this.ckAdmin.Size = new System.Drawing.Size(64, 17);
            this.ckAdmin.TabIndex = 5;
            this.ckAdmin.Text = "Enabled";
            this.ckAdmin.UseVisualStyleBackColor = true;
            // 
            // ckEmployee
            // 
            this.ckEmployee.AutoSize = true;
            this.ckEmployee.Location = new System.Drawing.Point(419, 22);
            this.ckEmployee.Name = "ckEmployee";
            this.ckEmployee.Size = new System.Drawing.Size(64, 17);
            this.ckEmployee.TabIndex = 2;
            this.ckEmployee.Text = "Enabled";
            this.ckEmployee.UseVisualStyleBackColor = true;
            // 
            // txtAdminName
            // 
            this.txtAdminName.Location = new System.Drawing.Point(136, 47);
            this.txtAdminName.Name = "txtAdminName";
            this.txtAdminName.Size = new System.Drawing.Size(277, 21);
            this.txtAdminName.TabIndex = 4;
            this.txtAdminName.Text = "ValrariaAdmin";
            // 
            // txtEmployeeName
            // 
            this.txtEmployeeName.Location = new System.Drawing.Point(136, 20);
            this.txtEmployeeName.Name = "txtEmployeeName";
            this.txtEmployeeName.Size = new System.Drawing.Size(277, 21);
            this.txtEmployeeName.TabIndex = 1;
            this.txtEmployeeName.Text = "ValrariaWebAccess";
            // 
            // lblAdmin
            // 
            this.lblAdmin.AutoSize = true;
            this.lblAdmin.Location = new System.Drawing.Point(55, 50);
            this.lblAdmin.Name = "lblAdmin";
            this.lblAdmin.Size = new System.Drawing.Size(75, 13);
            this.lblAdmin.TabIndex = 3;
            this.lblAdmin.Text = "&Administrator:";
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(11, 23);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(119, 13);
            this.lblEmployee.TabIndex = 0;
            this.lblEmployee.Text = "Valraria W&eb Access:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtReporterName);
            this.groupBox2.Controls.Add(this.lblReporter);
            this.groupBox2.Controls.Add(this.ckWireless);
            this.groupBox2.Controls.Add(this.ckCustomer);
            this.groupBox2.Controls.Add(this.ckPartner);
            this.groupBox2.Controls.Add(this.txtWirelessName);
            this.groupBox2.Controls.Add(this.txtPartnerName);
            this.groupBox2.Controls.Add(this.txtCustomerName);
            this.groupBox2.Controls.Add(this.lblWireless);
            this.groupBox2.Controls.Add(this.lblPartner);
            this.groupBox2.Controls.Add(this.lblCustomer);
            this.groupBox2.Location = new System.Drawing.Point(12, 117);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(491, 137);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Other virtual directory name and accessibility";
            // 
            // txtReporterName
            // 
            this.txtReporterName.Location = new System.Drawing.Point(136, 101);
            this.txtReporterName.Name = "txtReporterName";
            this.txtReporterName.Size = new System.Drawing.Size(277, 21);
            this.txtReporterName.TabIndex = 10;
            this.txtReporterName.Text = "Reporter";
            // 
            // lblReporter
            // 
            this.lblReporter.AutoSize = true;
            this.lblReporter.Location = new System.Drawing.Point(76, 104);
            this.lblReporter.Name = "lblReporter";
            this.lblReporter.Size = new System.Drawing.Size(54, 13);
            this.lblReporter.TabIndex = 9;
            this.lblReporter.Text = "&Reporter:";
            // 
            // ckWireless
            // 
            this.ckWireless.AutoSize = true;
            this.ckWireless.Location = new System.Drawing.Point(419, 75);
            this.ckWireless.Name = "ckWireless";
            this.ckWireless.Size = new System.Drawing.Size(64, 17);
            this.ckWireless.TabIndex = 8;
            this.ckWireless.Text = "Enabled";
            this.ckWireless.UseVisualStyleBackColor = true;
            // 
            // ckCustomer
            // 
            this.ckCustomer.AutoSize = true;
            this.ckCustomer.Location = new System.Drawing.Point(419, 21);
            this.ckCustomer.Name = "ckCustomer";
            this.ckCustomer.Size = new System.Drawing.Size(64, 17);
            this.ckCustomer.TabIndex = 2;
            this.ckCustomer.Text = "Enabled";
            this.ckCustomer.UseVisualStyleBackColor = true;
            // 
            // ckPartner
            // 
            this.ckPartner.AutoSize = true;
            this.ckPartner.Location = new System.Drawing.Point(419, 48);
            this.ckPartner.Name = "ckPartner";
            this.ckPartner.Size = new System.Drawing.Size(64, 17);
            this.ckPartner.TabIndex = 5;
            this.ckPartner.Text = "Enabled";
            this.ckPartner.UseVisualStyleBackColor = true;
            // 
            // txtWirelessName
            // 
            this.txtWirelessName.Location = new System.Drawing.Point(136, 73);
            this.txtWirelessName.Name = "txtWirelessName";
            this.txtWirelessName.Size = new System.Drawing.Size(277, 21);
            this.txtWirelessName.TabIndex = 7;
            this.txtWirelessName.Text = "ValrariaWireless";
            // 
            // txtPartnerName
            // 
            this.txtPartnerName.Location = new System.Drawing.Point(136, 46);
            this.txtPartnerName.Name = "txtPartnerName";
            this.txtPartnerName.Size = new System.Drawing.Size(277, 21);
            this.txtPartnerName.TabIndex = 4;
            this.txtPartnerName.Text = "ValrariaPartner";
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.Location = new System.Drawing.Point(136, 19);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(277, 21);
            this.txtCustomerName.TabIndex = 1;
            this.txtCustomerName.Text = "ValrariaCustomer";
            // 
            // lblWireless
            // 
            this.lblWireless.AutoSize = true;
            this.lblWireless.Location = new System.Drawing.Point(43, 76);
            this.lblWireless.Name = "lblWireless";
            this.lblWireless.Size = new System.Drawing.Size(87, 13);
            this.lblWireless.TabIndex = 6;
            this.lblWireless.Text = "&Wireless Access:";
            // 
            // lblPartner
            // 
            this.lblPartner.AutoSize = true;
            this.lblPartner.Location = new System.Drawing.Point(47, 49);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(83, 13);
            this.lblPartner.TabIndex = 3;
            this.lblPartner.Text = "&Partner Access:";
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(37, 22);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(93, 13);
            this.lblCustomer.TabIndex = 0;
            this.lblCustomer.Text = "C&ustomer Access:";
            // 
            // FrmVirtualAppInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(516, 417);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmVirtualAppInfo";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Valraria Components Settings - Virtual directory name and accessibility";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmVirtualAppInfo_Load);
            this.panMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Wizard page that lets the user pick a binding of an existing IIS website or describe a new site,
 * then stores the choice as page parameters. On load, the site list is read on a pool thread and
 * handed to Refresh on the UI thread. Refresh fills the controls, restores any parameters saved on
 * an earlier pass and re-enables the page. ValidateInput checks the new-site fields against every
 * loaded binding, and OnNext_Clicked writes the values that Refresh reads back. m_ClickedItem is
 * shared by the selection and mouse handlers so that a binding row stays selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SetupHelper;
using System.Threading;
using System.Collections.Generic;
using System.Net;

namespace SetupHelper.Forms
{
    public class FrmWebsiteInfo : SetupWizardBase
    {
        /// <summary>
        /// Row to keep selected in the binding list. It is set by a mouse hit, by a site change and
        /// by Refresh, and is reapplied on mouse-up so that a click on empty space still leaves a
        /// row selected for ValidateInput and OnNext_Clicked.
        /// </summary>
        private ListViewItem m_ClickedItem;
        private SynchronizationContext m_SyncGUI;

        private IContainer components = null;
        private GroupBox grpMain;
        private ComboBox cbWebsite;
        private Label lblWebsite;
        private RadioButton rbUseExistingOne;
        private TextBox txtHostHeader;
        private ComboBox cbIP;
        private Label lblIP;
        private TextBox txtPort;
        private Label lblPort;
        private Label lblHostHeader;
        private TextBox txtDesc;
        private Label lblDesc;
        private RadioButton rbCreateNew;
        private ListView lsvIdentities;
        private Label lblIdentities;
        private ColumnHeader colType;
        private ColumnHeader colIP;
        private ColumnHeader colPort;
        private ColumnHeader colHeader;

        public override string WizardPageId
        {
            get { return Program.WizardPageId.MaxSelectWebsite.ToString(); }
        }

        public FrmWebsiteInfo()
        {
            InitializeComponent();
        }

        private void rbUseExistingOne_CheckedChanged(object sender, EventArgs e)
        {
            SelectWebsite(false);
        }

        private void rbCreateNew_CheckedChanged(object sender, EventArgs e)
        {
            SelectWebsite(true);
        }

        /// <summary>
        /// Only one group is usable at a time: the new-site fields when newWebsite is true,
        /// otherwise the site box and its binding list.
        /// </summary>
        private void SelectWebsite(bool newWebsite)
        {
            txtDesc.Enabled = txtPort.Enabled
            = cbIP.Enabled = txtHostHeader.Enabled
            = newWebsite;

            cbWebsite.Enabled = lsvIdentities.Enabled = !newWebsite;
        }

        /// <summary>
        /// Only the first "/w" that has a following value is used. For example, "/w 3" stores the
        /// description and id of the site whose SiteId is 3. An id with no matching site stores
        /// nothing, and a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        protected override void ParseArguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg == "/w" && i + 1 < args.Length)
                {
                    int index = Convert.ToInt32(args[i + 1]);
                    List<WebSiteInfo> WebsiteList = IISHelper.GetWebsiteInfoList(null);
                    foreach(WebSiteInfo info in WebsiteList)
                    {
                        if (info.SiteId == index)
                        {
                            WritePageParameter("WebsiteDesc", info.Description);
                            WritePageParameter("WebsiteId", info.SiteId.ToString());
                            break;
                        }
                    }
                    break;
                }
            }
        }

        private void FrmWebsiteInfo_Load(object sender, EventArgs e)
        {
            // The site list is read on a pool thread; the page stays disabled until Refresh runs
            // back on the UI thread.
            // Captured before queuing the work item, so AsyncLoading always has it when it calls
            // Send; Send blocks the worker until Refresh completes.
            m_SyncGUI = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncLoading));
            // Disabling after queuing still happens before Refresh, because Send runs Refresh on
            // this UI thread, which stays in Load until Load returns.
            grpMain.Enabled = false;
            panBottom.Enabled = false;
        }

        /// <summary>
        /// Only one message is shown. Each check runs only while errMsg is still null, so the first
        /// failure wins, in this order: blank name, duplicate name, IP, port, binding clash.
        /// </summary>
        protected override bool ValidateInput()
        {
            if (rbCreateNew.Checked)
            {
                string errMsg = null;

                if (txtDesc.Text.Trim() == "")
                {
                    errMsg = "New website description cannot be blank.";
                }
                if (errMsg == null)
                {
                    foreach (WebSiteInfo info in cbWebsite.Items)
                    {
                        if (String.Compare(info.Description, txtDesc.Text.Trim(), true) == 0)
                        {
                            errMsg = "A site with this name already exists.";
                            break;
                        }
                    }
                }
                // An entry picked from the list needs no IP check; only typed text that matches no
                // entry is tested.
                if (errMsg == null && cbIP.SelectedIndex == -1 && !IISHelper.IsValidIP(cbIP.Text))
                {
                    errMsg = "Invalid IP address.";
                }
                if (errMsg == null)
                {
                    int intPort = 0;
                    try
                    {
                        // A failed parse leaves 0, so "abc" and "0" both fail the range check
                        // below.
                        intPort = Convert.ToInt32(txtPort.Text.Trim());
                    }
                    catch { }
                    if (intPort < 1 || intPort > 65535)
                    {
                        errMsg = "The server port number must be an integer between 1 and 65535.";
                    }
                }
                if (errMsg == null)
                {
                    // Index 0 is the "All Unassigned" entry added in Refresh, and it becomes an
                    // empty IP. The port is re-parsed, so "All Unassigned" with " 080 " and no
                    // header gives ":80:".
                    string ip = cbIP.SelectedIndex == 0 ? "" : cbIP.Text.Trim();
                    int port = Convert.ToInt32(txtPort.Text.Trim());
                    string header = txtHostHeader.Text.Trim();
                    string strIdentity = string.Format("{0}:{1}:{2}", ip, port, header);

                    // Bindings of every site in the website box are checked for a clash.
                    foreach (WebSiteInfo site in cbWebsite.Items)
                    {
                        // An identity reads "ip:port:header", an SSL identity "ip:port" with no header.
                        foreach (WebsiteIdentity id in site.Identities)
                        {
                            if (String.Compare(id.ToString(), strIdentity, true) == 0)
                                errMsg = string.Format("The binding '{0}' is assigned to another webiste.", strIdentity);
                        }
                        foreach (WebsiteSSLIdentity id in site.SSLIdentities)
                        {
                            // The appended colon lets an SSL identity match a new site with the
                            // same IP and port and no header; for example, SSL ":443" becomes
                            // ":443:".
                            if (String.Compare(id.ToString() + ":", strIdentity, true) == 0)
                                errMsg = string.Format("The binding '{0}' is assigned to another webiste.", strIdentity);
                        }
                    }
                }
                if(errMsg != null)
                {
                    MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else if (lsvIdentities.SelectedItems.Count == 0)
            {
                // OnNext_Clicked takes the binding of an existing site from the selected row.
                MessageBox.Show("The selected website has no binding.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            return true;
        }

        protected override void OnNext_Clicked(object sender, EventArgs e)
        {
            // Refresh reads these parameters back when the page loads again, so the parameter
            // names here and there must stay the same.
            WritePageParameter("Action", rbCreateNew.Checked ? "CreateNew" : "UseExistingOne");

            if (rbCreateNew.Checked)
            {
                WritePageParameter("WebsiteDesc", txtDesc.Text.Trim());
                WritePageParameter("WebsiteType", "http");
                // Index -1, meaning a typed address, writes the typed text; only the "All
                // Unassigned" entry at index 0 writes an empty IP.
                if (cbIP.SelectedIndex != 0)
                {
                    WritePageParameter("WebsiteIP", cbIP.Text);
                }
                else
                {
                    WritePageParameter("WebsiteIP", string.Empty);
                }
                WritePageParameter("WebsitePort", txtPort.Text.Trim());
                WritePageParameter("WebsiteHostHeader", txtHostHeader.Text.Trim());
                // A new site is stored with id "0" in place of a SiteId.
                WritePageParameter("WebsiteId", "0");
            }
            else
            {
                WritePageParameter("WebsiteDesc", cbWebsite.SelectedItem.ToString());
                // ValidateInput rejects an existing-site choice with no selected row. The columns
                // are type, IP, port and header, as filled in cbWebsite_SelectedIndexChanged.
                ListViewItem item = lsvIdentities.SelectedItems[0];
                WritePageParameter("WebsiteType", item.Text);
                WritePageParameter("WebsiteIP", item.SubItems[1].Text);
                WritePageParameter("WebsitePort", item.SubItems[2].Text);
                WritePageParameter("WebsiteHostHeader", item.SubItems[3].Text);
                WebSiteInfo info = (WebSiteInfo)cbWebsite.SelectedItem;
                WritePageParameter("WebsiteId", info.SiteId.ToString());
            }
            
            base.OnNext_Clicked(sender, e);
        }

        /// <summary>
        /// Rebuilds the binding rows for the chosen site, http rows first and then https rows.
        /// Every row gets four columns, with an empty header for https, because OnNext_Clicked and
        /// Refresh read SubItems[3] of any row.
        /// </summary>
        private void cbWebsite_SelectedIndexChanged(object sender, EventArgs e)
        {
            WebSiteInfo info = (WebSiteInfo)cbWebsite.SelectedItem;
            lsvIdentities.Items.Clear();
            foreach (WebsiteIdentity id in info.Identities)
            {
                ListViewItem item = lsvIdentities.Items.Add("http");
                item.SubItems.Add(id.IP);
                item.SubItems.Add(id.Port.ToString());
                item.SubItems.Add(id.HostHeader);
            }

            foreach (WebsiteSSLIdentity id in info.SSLIdentities)
            {
                ListViewItem item = lsvIdentities.Items.Add("https");
                item.SubItems.Add(id.IP);
                item.SubItems.Add(id.Port.ToString());
                item.SubItems.Add("");
            }
            
            // Selects the first binding when the site has any; an empty site leaves none selected.
            m_ClickedItem = lsvIdentities.Items.Count > 0 ? lsvIdentities.Items[0] : null;
            if (m_ClickedItem != null)
            {
                m_ClickedItem.Selected = true;
            }
        }

        private void lsvIdentities_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_ClickedItem != null)
            {
                m_ClickedItem.Selected = true;
            }
        }

        private void lsvIdentities_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a hit on a row replaces the remembered item; a miss keeps the previous one for
            // MouseUp to restore.
            ListViewHitTestInfo info = lsvIdentities.HitTest(e.X, e.Y);
            if(info.Item != null)
            {
                m_ClickedItem = info.Item;
            }
        }

        private void AsyncLoading(object stateInfo)
        {
            // Runs on the pool thread so the IIS query does not hold up the UI thread; the list is
            // passed to Refresh as the Send state.
            List<WebSiteInfo> infoList = IISHelper.GetWebsiteInfoList(null);
            m_SyncGUI.Send(new SendOrPostCallback(Refresh), infoList);
        }

        private class WebSiteList
        {
            public List<WebSiteInfo> Websites { get { return m_WebList; } }
            public int CurrentSiteId;
            List<WebSiteInfo> m_WebList;

            public WebSiteList(int currentSiteId)
            {
                m_WebList = IISHelper.GetWebsiteInfoList(null);
                this.CurrentSiteId = currentSiteId;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It fills the site box, builds the IP choices, restores saved
        /// parameters and only then re-enables the page. The IIS version check comes last so that
        /// it overrides the restored mode.
        /// </summary>
        private void Refresh(object state)
        {
            List<WebSiteInfo> list = state as List<WebSiteInfo>;

            foreach (WebSiteInfo info in list)
            {
                this.cbWebsite.Items.Add(info);
            }
            if (cbWebsite.SelectedIndex == -1 && cbWebsite.Items.Count > 0)
            {
                // Selecting index 0 raises cbWebsite_SelectedIndexChanged, which fills the binding
                // list before any saved binding is matched.
                cbWebsite.SelectedIndex = 0;
            }
            cbIP.Items.Add("All Unassigned");
            string hostname = Dns.GetHostName();
            foreach(IPAddress ip in Dns.GetHostAddresses(hostname))
            {
                // IPv6 link-local addresses are left out of the choices.
                if (!ip.IsIPv6LinkLocal)
                {
                    cbIP.Items.Add(ip.ToString());
                }
            }
            cbIP.SelectedIndex = 0;
            // Port 80 is the default; it is replaced below when a new site is restored from saved
            // parameters.
            txtPort.Text = "80";
            SelectWebsite(false);

            string oldDesc = GetPageParameter("WebsiteDesc");
            string oldType = GetPageParameter("WebsiteType");
            string oldPort = GetPageParameter("WebsitePort");
            string oldIP = GetPageParameter("WebsiteIP");
            string oldHeader = GetPageParameter("WebsiteHostHeader");
            // New-site mode is used when it was chosen before or when there is no site to choose
            // from; in the second case the existing-site option is also disabled.
            if (String.Compare(GetPageParameter("Action"), "CreateNew", true) == 0 || list.Count == 0)
            {
                rbCreateNew.Checked = true;
                txtDesc.Text = oldDesc;
                txtPort.Text = oldPort;
                if (String.IsNullOrEmpty(oldIP))
                {
                    cbIP.SelectedIndex = 0;
                }
                else
                {
                    cbIP.Text = oldIP;
                }
                txtHostHeader.Text = oldHeader;
                if (list.Count == 0)
                {
                    rbUseExistingOne.Enabled = false;
                }
            }
            else
            {
                rbUseExistingOne.Checked = true;
                if (String.IsNullOrEmpty(oldDesc))
                {
                    cbWebsite.SelectedIndex = cbWebsite.Items.Count > 0 ? 0 : -1;
                }
                else
                {
                    // The saved description is matched case-insensitively; with no match, the
                    // first site chosen above stays selected.
                    foreach (WebSiteInfo info in cbWebsite.Items)
                    {
                        if (String.Compare(info.Description, oldDesc, true) == 0)
                        {
                            cbWebsite.SelectedItem = info;
                            break;
                        }
                    }
                }

                // The first row is the fallback. A row that equals the saved type, IP, port and
                // header in all four columns replaces it.
                if (lsvIdentities.Items.Count > 0)
                {
                    m_ClickedItem = lsvIdentities.Items[0];
                }
                foreach (ListViewItem item in lsvIdentities.Items)
                {
                    if (String.Compare(oldType, item.Text, true) == 0 &&
                        String.Compare(oldIP, item.SubItems[1].Text, true) == 0 &&
                        String.Compare(oldPort, item.SubItems[2].Text, true) == 0 &&
                        String.Compare(oldHeader, item.SubItems[3].Text, true) == 0)
                    {
                        m_ClickedItem = item;
                        break;
                    }
                }
                if (m_ClickedItem != null)
                {
                    m_ClickedItem.Selected = true;
                }
            }

            grpMain.Enabled = true;
            panBottom.Enabled = true;

            // Below IIS 6 only existing sites can be used, and with no site loaded Next stays
            // disabled because no binding can be chosen.
            if(IISHelper.GetIISMajorVersion() < 6)
            {
                rbCreateNew.Enabled = false;
                rbUseExistingOne.Checked = true;
                if (list.Count == 0)
                {
                    btnNext.Enabled = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmWebsiteInfo));
            this.grpMain = new GroupBox();
            this.txtHostHeader = new TextBox();
            this.cbIP = new ComboBox();
            this.lblIP = new Label();
            this.txtPort = new TextBox();
            this.lblPort = new Label();
            this.lblHostHeader = new Label();
            this.txtDesc = new TextBox();
            this.lblDesc = new Label();
            this.rbCreateNew = new RadioButton();
            this.lsvIdentities = new ListView();
            this.colType = new ColumnHeader();
            this.colIP = new ColumnHeader();
            this.colPort = new ColumnHeader();
            this.colHeader = new ColumnHeader();
            this.lblIdentities = new Label();
            this.cbWebsite = new ComboBox();
            this.lblWebsite = new Label();
            this.rbUseExistingOne = new RadioButton();
            this.panMain.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.grpMain.SuspendLayout();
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
            this.lblTitle.Text = "Valraria Components Settings";
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.TabIndex = 0;
            this.lblSubTitle.Text = "Website";
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.grpMain);
            this.panMain.Padding = new Padding(4, 4, 4, 18);
            this.panMain.Size = new Size(516, 318);
            // 
            // panBottom
            // 
            this.panBottom.Location = new Point(0, 376);
            // 
            // grpMain
            // 
            this.grpMain.Controls.Add(this.txtHostHeader);
            this.grpMain.Controls.Add(this.cbIP);
            this.grpMain.Controls.Add(this.lblIP);
            this.grpMain.Controls.Add(this.txtPort);
            this.grpMain.Controls.Add(this.lblPort);
            this.grpMain.Controls.Add(this.lblHostHeader);
            this.grpMain.Controls.Add(this.txtDesc);
            this.grpMain.Controls.Add(this.lblDesc);
            this.grpMain.Controls.Add(this.rbCreateNew);
            this.grpMain.Controls.Add(this.lsvIdentities);
            this.grpMain.Controls.Add(this.lblIdentities);
            this.grpMain.Controls.Add(this.cbWebsite);
            this.grpMain.Controls.Add(this.lblWebsite);
            this.grpMain.Controls.Add(this.rbUseExistingOne);
            this.grpMain.Dock = DockStyle.Fill;
            this.grpMain.Location = new Point(4, 4);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new Size(508, 296);
            this.grpMain.TabIndex = 0;
            this.grpMain.TabStop = false;
            this.grpMain.Text = "Specify the Website";
            // 
            // txtHostHeader
            // 
            this.txtHostHeader.Location = new Point(117, 255);
            this.txtHostHeader.Name = "txtHostHeader";
            this.txtHostHeader.Size = new Size(383, 21);
            this.txtHostHeader.TabIndex = 12;
            // 
            // cbIP
            // 
            this.cbIP.FormattingEnabled = true;
            this.cbIP.Location = new Point(117, 228);
            this.cbIP.Name = "cbIP";
            this.cbIP.Size = new Size(257, 21);
            this.cbIP.TabIndex = 10;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new Point(13, 231);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new Size(62, 13);
            this.lblIP.TabIndex = 9;
            this.lblIP.Text = "&IP address:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new Point(448, 201);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new Size(52, 21);
            this.txtPort.TabIndex = 11;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(389, 204);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(53, 13);
            this.lblPort.TabIndex = 8;
            this.lblPort.Text = "TCP &port:";
            // 
            // lblHostHeader
            // 
            this.lblHostHeader.AutoSize = true;
            this.lblHostHeader.Location = new Point(11, 258);
            this.lblHostHeader.Name = "lblHostHeader";
            this.lblHostHeader.Size = new Size(100, 13);
            this.lblHostHeader.TabIndex = 11;
            this.lblHostHeader.Text = "&Host Header value:";
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new Point(117, 201);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new Size(257, 21);
            this.txtDesc.TabIndex = 7;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new Point(11, 204);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(64, 13);
            this.lblDesc.TabIndex = 6;
            this.lblDesc.Text = "&Description:";
            // 
            // rbCreateNew
            // 
            this.rbCreateNew.AutoSize = true;
            this.rbCreateNew.Location = new Point(14, 178);
            this.rbCreateNew.Name = "rbCreateNew";
            this.rbCreateNew.Size = new Size(123, 17);
            this.rbCreateNew.TabIndex = 5;
            this.rbCreateNew.TabStop = true;
            this.rbCreateNew.Text = "C&reate new Website";
            this.rbCreateNew.UseVisualStyleBackColor = true;
            this.rbCreateNew.CheckedChanged += new EventHandler(this.rbCreateNew_CheckedChanged);
            // 
            // lsvIdentities
            // 
            this.lsvIdentities.Columns.AddRange(new ColumnHeader[] {
                this.colType,
                this.colIP,
                this.colPort,
                this.colHeader});
            this.lsvIdentities.FullRowSelect = true;
            this.lsvIdentities.GridLines = true;
            this.lsvIdentities.HideSelection = false;
            this.lsvIdentities.Location = new Point(117, 71);
            this.lsvIdentities.MultiSelect = false;
            this.lsvIdentities.Name = "lsvIdentities";
            this.lsvIdentities.Size = new Size(383, 97);
            this.lsvIdentities.TabIndex = 4;
            this.lsvIdentities.UseCompatibleStateImageBehavior = false;
            this.lsvIdentities.View = View.Details;
            this.lsvIdentities.MouseUp += new MouseEventHandler(this.lsvIdentities_MouseUp);
            this.lsvIdentities.MouseDown += new MouseEventHandler(this.lsvIdentities_MouseDown);
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 48;
            // 
            // colIP
            // 
            this.colIP.Text = "IP Address";
            this.colIP.Width = 100;
            // 
            // colPort
            // 
            this.colPort.Text = "TCP Port";
            // 
            // colHeader
            // 
            this.colHeader.Text = "Host Header value";
            this.colHeader.Width = 148;
            // 
            // lblIdentities
            // 
            this.lblIdentities.AutoSize = true;
            this.lblIdentities.Location = new Point(11, 74);
            this.lblIdentities.Name = "lblIdentities";
            this.lblIdentities.Size = new Size(98, 13);
            this.lblIdentities.TabIndex = 3;
            this.lblIdentities.Text = "Web&site Identities:";
            // 
            // cbWebsite
            // 
            this.cbWebsite.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbWebsite.FormattingEnabled = true;
            this.cbWebsite.Location = new Point(117, 44);
            this.cbWebsite.Name = "cbWebsite";
            this.cbWebsite.Size = new Size(383, 21);
            this.cbWebsite.TabIndex = 2;
            this.cbWebsite.SelectedIndexChanged += new EventHandler(this.cbWebsite_SelectedIndexChanged);
            // 
            // lblWebsite
            // 
            this.lblWebsite.AutoSize = true;
            this.lblWebsite.Location = new Point(11, 47);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new Size(50, 13);
            this.lblWebsite.TabIndex = 1;
            this.lblWebsite.Text = "&Website:";
            // 
            // rbUseExistingOne
            // 
            this.rbUseExistingOne.AutoSize = true;
            this.rbUseExistingOne.Checked = true;
            this.rbUseExistingOne.Location = new Point(11, 21);
            this.rbUseExistingOne.Name = "rbUseExistingOne";
            this.rbUseExistingOne.Size = new Size(125, 17);
            this.rbUseExistingOne.TabIndex = 0;
            this.rbUseExistingOne.TabStop = true;
            this.rbUseExistingOne.Text = "&Use existing Website";
            this.rbUseExistingOne.UseVisualStyleBackColor = true;
            this.rbUseExistingOne.CheckedChanged += new EventHandler(this.rbUseExistingOne_CheckedChanged);
            // 
            // FrmWebsiteInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(516, 421);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmWebsiteInfo";
            this.ShowInTaskbar = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Valraria Compnents Settings - Website";
            this.TopMost = true;
            this.Load += new EventHandler(this.FrmWebsiteInfo_Load);
            this.panMain.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.grpMain.ResumeLayout(false);
            this.grpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

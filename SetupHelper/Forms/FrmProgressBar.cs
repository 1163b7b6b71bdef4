/*
 * A fixed, always-on-top status dialog with no control box. The caller sets the range once in the
 * constructor, calls UpdateProgress for each step and calls CloseForm when done.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SetupHelper.Forms
{
    /// <summary>
    /// The status window shown while services are stopped or started: a title, a subtitle, the
    /// name of the service in hand and the progress from minimum to maximum.
    /// </summary>
    public class FrmProgressBar : Form
    {
        private Label lblTitle;
        private Label lblSubTitle;
        private Label lblMessage;
        private ProgressBar pbProgress;

        public FrmProgressBar(string formText, string title, string subTitle, int minimum, int maximum)
        {
            InitializeComponent();
            this.Text = formText;
            lblTitle.Text = title;
            lblSubTitle.Text = subTitle;
            pbProgress.Minimum = minimum;
            pbProgress.Maximum = maximum;
        }

        public void UpdateProgress(int value, string message)
        {
            // The value must lie between the minimum and maximum given to the constructor, or the
            // ProgressBar throws ArgumentOutOfRangeException.
            pbProgress.Value = value;
            lblMessage.Text = message;
        }

        public void CloseForm()
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblSubTitle = new Label();
            this.lblMessage = new Label();
            this.pbProgress = new ProgressBar();
            this.SuspendLayout();
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Size = new Size(360, 18);
            this.lblSubTitle.Location = new Point(24, 29);
            this.lblSubTitle.Size = new Size(348, 18);
            this.lblMessage.Location = new Point(12, 56);
            this.lblMessage.Size = new Size(360, 18);
            this.pbProgress.Location = new Point(12, 80);
            this.pbProgress.Size = new Size(360, 20);
            this.ClientSize = new Size(384, 116);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblSubTitle);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pbProgress);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}

/*
 * Decides at startup whether the program runs licensed or in demo mode, and lets the user activate
 * a product key. On load it hides the wait window, reads the stored customer code, records network
 * availability and marks the installed versions as current. It then passes the licensing library's
 * check to SetLicense, which copies the answer into Program's shared fields. Shown opens the main
 * window at once only when that check found a licence. Activate checks the key's shape, asks the
 * library to activate it and writes the returned details to the licence-detail XML file; on
 * success it refreshes Program's state and opens the main window.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using eTDSWizard.WinForm;
using SoftLicensingLib;

namespace eTDSWizard1617
{
    /// <summary>
    /// The startup window: asks the licensing library whether this installation is licensed, activates a
    /// product key, or goes on unlicensed (demo mode) to the main window.
    /// </summary>
    public class frmLicense : Form
    {
        private Label lblMessage;
        private Label lblProductKey;
        private TextBox txtProductKey;
        private Button btnActivate;
        private Button btnDemo;
        private LinkLabel lnkRegister;

        public frmLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefills the key box. The base constructor must run first because the text box exists
        /// only after InitializeComponent.
        /// </summary>
        public frmLicense(string strProductKey) : this()
        {
            txtProductKey.Text = strProductKey;
        }

        public static bool IsValidKey(string strProductKey)
        {
            // Accepts exactly four groups of four ASCII letters or digits joined by hyphens, e.g.
            // AB12-CD34-EF56-GH78; the anchors reject AB12CD34EF56GH78 or anything before or
            // after. A null key throws rather than returning false.
            return Regex.IsMatch(strProductKey, "^[A-Za-z0-9]{4}(-[A-Za-z0-9]{4}){3}$");
        }

        /// <summary>
        /// Writes the licence details (the columns ReadCustomerCode and ReadLicense read) when the licensing
        /// library accepts the key; with no note it asks the library for the key's details.
        /// </summary>
        public bool StoreLicenseDetails(string strXMLFile, string strProductKey, LicenseNote objNote)
        {
            // btnActivate_Click always passes the note it got from Activate, so the library is
            // asked again only when the caller has no note.
            if (objNote == null)
            {
                objNote = LicenseClient.GetLicenseDetails(strProductKey);
            }
            // A refused key leaves the file untouched and puts the library's reason in the label.
            if (!objNote.IsLicensed)
            {
                lblMessage.Text = objNote.Message;
                return false;
            }
            // One License table with one row, written under the root element SLDetails. WriteXml
            // replaces any existing file at that path.
            using (DataSet dsLicense = new DataSet("SLDetails"))
            {
                DataTable dtLicense = dsLicense.Tables.Add("License");
                foreach (string strColumn in new[] { "CustomerCode", "DealerCode", "EmailId", "RegKey", "ProductKey", "ProductCode", "SerialNo" })
                {
                    dtLicense.Columns.Add(strColumn);
                }
                // Values follow the column order added above; the product key stored is the one
                // passed in, not one from the note.
                dtLicense.Rows.Add(objNote.CustomerCode, objNote.DealerCode, objNote.EmailId, objNote.RegKey, strProductKey, objNote.ProductCode, objNote.SerialNo);
                dsLicense.WriteXml(strXMLFile);
            }
            return true;
        }

        private void frmLicense_Load(object sender, EventArgs e)
        {
            frmWait.Instance.Hide();
            Program.ReadCustomerCode();
            // This records only whether a network interface is up, not whether any server answers.
            Program.blnIsInternetConnected = NetworkInterface.GetIsNetworkAvailable();
            // Without the vendor's site no newer version is known: the installed versions are the latest.
            Program.streTdsWebVersion = Program.strApplicationVersion;
            Program.strCorrectionWebVersion = Program.strCorrectionVersion;
            Program.blnIsValidVersion = true;
            Program.blnIsCorrectionValidVersion = true;
            // Shown skips this dialog only when this check leaves blnIsDemoVersion false.
            SetLicense(LicenseClient.CheckLicense(Program.streTDSActivationKey, Program.strLICDetailXMLFile));
        }

        private void frmLicense_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so blnIsDemoVersion already holds the check's answer.
            if (!Program.blnIsDemoVersion)
            {
                OpenMainForm();
            }
        }

        private void SetLicense(LicenseNote objNote)
        {
            // Other windows read these shared fields; DaysRemaining and ProductCode are copied
            // even when the note is not licensed.
            Program.binNote = objNote;
            Program.intDaysRemain = objNote.DaysRemaining;
            Program.blnIsDemoVersion = !objNote.IsLicensed;
            Program.strCurrentApplicationProductCode = objNote.ProductCode;
            lblMessage.Text = objNote.Message;
        }

        private void OpenMainForm()
        {
            // This form is hidden, not closed, so it stays alive while the main window is open.
            new frmMainForm().Show();
            Hide();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // The shape is checked first, so a malformed key never reaches Activate.
            if (!IsValidKey(txtProductKey.Text))
            {
                MessageBox.Show("Key should be in XXXX-XXXX-XXXX-XXXX format", "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtProductKey.Focus();
                return;
            }
            Cursor = Cursors.WaitCursor;
            LicenseNote objNote = LicenseClient.Activate(txtProductKey.Text, Program.streTDSActivationKey);
            Cursor = Cursors.Default;
            // ReadCustomerCode runs after the file is written, so it reads the new details.
            if (StoreLicenseDetails(Program.strLICDetailXMLFile, txtProductKey.Text, objNote))
            {
                SetLicense(objNote);
                Program.ReadCustomerCode();
                OpenMainForm();
            }
            else
            {
                // On refusal the label, set in StoreLicenseDetails, and this box show the same
                // message.
                MessageBox.Show(objNote.Message, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDemo_Click(object sender, EventArgs e)
        {
            OpenMainForm();
        }

        private void lnkRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A failure to open the link is shown to the user instead of being thrown.
                Process.Start(Program.strCustomerRegistrationLink);
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, "eTdsWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblProductKey = new System.Windows.Forms.Label();
            this.txtProductKey = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnDemo = new System.Windows.Forms.Button();
            this.lnkRegister = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 48);
            this.lblProductKey.Location = new System.Drawing.Point(12, 73);
            this.lblProductKey.Name = "lblProductKey";
            this.lblProductKey.Size = new System.Drawing.Size(80, 20);
            this.lblProductKey.Text = "Product Key";
            this.txtProductKey.Location = new System.Drawing.Point(95, 70);
            this.txtProductKey.Name = "txtProductKey";
            this.txtProductKey.Size = new System.Drawing.Size(200, 20);
            this.btnActivate.Location = new System.Drawing.Point(305, 68);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(105, 25);
            this.btnActivate.Text = "Activate";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            this.lnkRegister.Location = new System.Drawing.Point(12, 110);
            this.lnkRegister.Name = "lnkRegister";
            this.lnkRegister.Size = new System.Drawing.Size(260, 20);
            this.lnkRegister.Text = "Register as a customer to get a product key";
            this.lnkRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRegister_LinkClicked);
            this.btnDemo.Location = new System.Drawing.Point(280, 105);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new System.Drawing.Size(130, 25);
            this.btnDemo.Text = "Continue in demo";
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            this.AcceptButton = this.btnActivate;
            this.ClientSize = new System.Drawing.Size(424, 145);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblProductKey);
            this.Controls.Add(this.txtProductKey);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.lnkRegister);
            this.Controls.Add(this.btnDemo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eTdsWizard - Licence";
            this.Load += new System.EventHandler(this.frmLicense_Load);
            this.Shown += new System.EventHandler(this.frmLicense_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

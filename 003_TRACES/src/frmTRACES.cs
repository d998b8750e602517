using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Windows;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        #region "Variables"
        bool DocComplete;
        bool DocComplete1;
        public string[] ArrOpenConn;
        public bool blnStrart;
        int tmp = 0;
        bool blnLoginSuccess = true, blnLoginClick = true;
        bool blnViewClick = false;
        bool blnLogOut = false;
        string strOpConn = "";
        Common c = new Common();
        int lngVal = 0;
        string strDownLoadID = "";
        string strIDVal = "";
        ArrayList ArryExcel = new ArrayList();
        string strStoreProcessId = "";
        public bool BlnIgnoreTransactions = false;
        #endregion

        #region "Controls"
        private Button btnLogin;
        private TabControl cmdBack16;
        private TabPage TDSLogin;
        private TabPage RequestConsolidatedTDSTCSStatement;
        internal Panel fraReqCon;
        internal Panel Panel8;
        internal Panel Panel7;
        internal Panel Panel6;
        internal Panel Panel5;
        internal Panel Panel4;
        internal Panel Panel3;
        internal Panel Panel2;
        internal Button cmdConfirm;
        internal Button cmdBack;
        internal Label Label18;
        internal Label Label16;
        internal Label Label15;
        internal TextBox txtPan2;
        internal TextBox txtDedAmt3;
        internal TextBox txtDedAmt1;
        internal TextBox txtPan3;
        internal TextBox txtDedAmt2;
        internal TextBox txtPan1;
        internal Label Label14;
        internal Label Label13;
        internal Label Label12;
        internal TextBox txtDateofDeposit;
        internal TextBox txtChallamt;
        internal TextBox txtBsrCode;
        internal ComboBox cmbChallnSrno;
        internal Label Label11;
        internal Label Label10;
        internal Label Label9;
        internal Label Label8;
        internal Label Label7;
        internal TextBox txtPrn;
        internal TextBox txtFormNo;
        internal TextBox txtQuarter;
        internal TextBox txtFinYr;
        internal Label Label6;
        internal Label Label5;
        internal Label Label4;
        internal Label Label3;
        internal Label label17;
        internal Label label19;
        public DataGridView msflxConsolFile;
        private TextBox txtUserID;
        private TextBox txtPassword;
        private Label label2;
        private Label label1;
        private WebBrowser webBrowser1;
        internal LinkLabel lblTanlink;
        private TabPage fraForm16ARequest;
        public DataGridView mshflxForm16a;
        internal Panel fraReqForm16a;
        internal Panel Panel15;
        internal Panel Panel13;
        internal Panel Panel14;
        internal Panel Panel9;
        internal Panel Panel10;
        internal Panel Panel11;
        internal Panel Panel12;
        internal Label Label52;
        internal Button cmdConfirm16a;
        internal Button cmdBack16a;
        internal Label label20;
        internal Label label21;
        internal Label label22;
        internal TextBox txtPan216a;
        internal TextBox txtDedAmt316a;
        internal TextBox txtDedAmt116a;
        internal TextBox txtPan316a;
        internal TextBox txtDedAmt216a;
        internal TextBox txtPan116a;
        internal Label label23;
        internal Label label24;
        internal Label label25;
        internal TextBox txtDateofDeposit16a;
        internal TextBox txtChallamt16a;
        internal TextBox txtBsrCode16a;
        internal ComboBox cmbChallnSrno16a;
        internal Label label26;
        internal Label label27;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal TextBox txtPrn16a;
        internal TextBox txtFormNo16a;
        internal TextBox txtQuarter16a;
        internal TextBox txtFinYr16a;
        internal Label label31;
        internal Label label32;
        internal Label label33;
        internal Label label34;
        internal Label label35;
        private TabPage tabDownload;
        private TabPage tblJustrpt;
        internal Panel pnlJS;
        internal Panel Panel16;
        internal Panel Panel17;
        internal Panel Panel18;
        internal Panel Panel19;
        internal Panel Panel20;
        internal Panel Panel21;
        internal Panel Panel22;
        internal Button btnSubmitJS;
        internal Button btnBackJS;
        internal Label label36;
        internal Label label37;
        internal Label label38;
        internal TextBox txtPan2JS;
        internal TextBox txtAmt3JS;
        internal TextBox txtAmt1JS;
        internal TextBox txtPan3JS;
        internal TextBox txtAmt2JS;
        internal TextBox txtPan1JS;
        internal Label label39;
        internal Label label40;
        internal Label label41;
        internal TextBox txtDepositDateJS;
        internal TextBox txtDepositAmtJS;
        internal TextBox txtBSRJS;
        internal ComboBox cmbChlnSRJS;
        internal Label label42;
        internal Label label43;
        internal Label label44;
        internal Label label45;
        internal Label label46;
        internal TextBox txtPRNJS;
        internal TextBox txtFrNoJS;
        internal TextBox txtQrtJS;
        internal TextBox txtFYJS;
        internal Label label47;
        internal Label label48;
        internal Label label49;
        internal Label label50;
        internal Label label51;
        internal Label label53;
        public DataGridView msflxJustReport;
        private DataGridView dataGridView1;
        private TabPage tabPage1;
        private Button btnDownLoad;
        private Button btnView;
        private CheckBox chkRemember;
        private GroupBox groupBox1;
        internal Panel fraReqForm16;
        internal Panel panel23;
        internal Panel panel24;
        internal Panel panel25;
        internal Panel panel26;
        internal Panel panel27;
        internal Panel panel28;
        internal Panel panel29;
        internal Button cmdConfirm16;
        internal Button button2;
        internal Label label55;
        internal Label label56;
        internal Label label57;
        internal TextBox txtPan216;
        internal TextBox txtDedAmt316;
        internal TextBox txtDedAmt116;
        internal TextBox txtPan316;
        internal TextBox txtDedAmt216;
        internal TextBox txtPan116;
        internal Label label58;
        internal Label label59;
        internal Label label60;
        internal TextBox txtDateofDeposit16;
        internal TextBox txtChallamt16;
        internal TextBox txtBsrCode16;
        internal ComboBox cmbChallnSrno16;
        internal Label label61;
        internal Label label62;
        internal Label label63;
        internal Label label64;
        internal Label label65;
        internal TextBox txtPrn16;
        internal TextBox txtFinYr16;
        internal Label label66;
        internal Label label68;
        internal Label label69;
        internal Label label70;
        public DataGridView mshflxForm16;
        private Label label54;
        private Button btnRefresh;
        private Label label67;
        private TextBox txtCode;
        private WebBrowser webBrowser2;
        private Label label71;
        internal Label lblPlsWait;
        private Label lblTAN;
        private Label label72;
        private TabPage tblValidate197;
        private DataGridView dtGridCertificate;
        private TabPage tblPANVerify;
        private DataGridView dtGridPanVerify;
        private Button btnVerify;
        private Button btnExportExcel;
        private Label lblTotPan;
        private Label lblCurrRow;
        private Label label73;
        private Button btnLowerRateExport;
        private GroupBox grpInfo;
        private Label label77;
        private Label label76;
        private Label label75;
        private Label label74;
        private PictureBox pictureBox1;
        private Label label78;
        private Label label79;
        private Label label80;
        private Label label81;
        private IContainer components = null;
        #endregion

        public frmTRACES()
        {
            InitializeComponent();
        }

        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void wb_Click(object sender, EventArgs e)
        {
            dynamic oImg1;

            if (cmdBack16.SelectedTab.Name == "TDSLogin")
            {
                if (btnLogin.Text == "Logout")
                {
                    disableAll(true);
                    fraReqCon.Visible = false;
                    fraReqForm16a.Visible = false;
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/logout.xhtml");
                    Loading();
                    Wait(10);
                    blnLogOut = true;
                    btnDownLoad.Visible = false;
                    btnView.Enabled = false;
                    blnViewClick = false;
                    MessageBox.Show("You have successfully logged out of TRACES!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnLogin.Text = "Login";
                    if (chkRemember.Checked == false)
                    {
                        txtUserID.Text = "";
                        txtPassword.Text = "";
                    }
                    txtCode.Text = "";
                    txtUserID.Enabled = true;
                    txtPassword.Enabled = true;
                    chkRemember.Enabled = true;
                    dataGridView1.DataSource = new DataTable("Close");
                    msflxConsolFile.DataSource = new DataTable("Close");
                    msflxJustReport.DataSource = new DataTable("Close");
                    mshflxForm16a.DataSource = new DataTable("Close");
                    blnStrart = false;
                    dtGridCertificate.DataSource = new DataTable("Close");
                    dtGridPanVerify.DataSource = new DataTable("Close");
                }
                else
                {
                    if (txtUserID.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter UserID", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (txtPassword.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter Password", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //Fetch the html file when not in https://www.tdscpc.gov.in/app/login.xhtml
                    if (webBrowser1.Url.ToString().Contains("https://www.tdscpc.gov.in/app/login.xhtml") == false)
                    {
                        webBrowser1.Refresh();

                        webBrowser1.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
                        Loading();
                        webBrowser1.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
                        Loading();
                        txtCode.Text = "";
                        MessageBox.Show("Your Verification Code has expired,Please enter Verification Code in the textbox", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCode.Focus();
                        SetImage();
                        return;
                    }

                    if (txtCode.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter verification code.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCode.Focus();
                        return;
                    }

                    if (txtCode.Text == "") return;

                    if (IsElementExsist("userId") == false)
                    {
                        MessageBox.Show("No response from website.Please try after sometime.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    oImg1 = webBrowser1.Document.GetElementById("captchaImg");

                    webBrowser1.Document.GetElementById("userId").InnerText = txtUserID.Text;
                    webBrowser1.Document.GetElementById("psw").InnerText = txtPassword.Text;
                    webBrowser1.Document.GetElementById("tanpan").InnerText = strTAN;
                    webBrowser1.Document.GetElementById("captcha").InnerText = txtCode.Text;
                    webBrowser1.Document.GetElementById("clickLogin").InvokeMember("click");
                    btnLogin.Enabled = false;
                    DocComplete = false;
                    while (DocComplete == false)
                    {
                        Application.DoEvents();
                        try
                        {
                            if (webBrowser1.Document.GetElementById("err_Summary") != null)
                            {
                                if (webBrowser1.Document.GetElementById("err_Summary").InnerText.Trim() != "")
                                {
                                    MessageBox.Show(webBrowser1.Document.GetElementById("err_Summary").InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    btnLogin.Enabled = true;

                                    if (webBrowser1.Document.GetElementById("err_Summary").InnerText.ToString().Trim() != "Text entered does not match with image data".ToString())
                                    {
                                        txtUserID.Text = "";
                                        txtPassword.Text = "";
                                    }

                                    txtCode.Text = "";
                                    SetImage();
                                    return;
                                }
                                DocComplete = true;
                            }
                        }
                        catch { }

                    }
                    DocComplete = false;
                    lblPlsWait.Visible = false;

                    if (AppName != "DNF" && AppName != "DNF1")
                    {
                        c.procTabLock(cmdBack16, "RequestConsolidatedTDSTCSStatement", true);
                        c.procTabLock(cmdBack16, "fraForm16ARequest", true);
                        c.procTabLock(cmdBack16, "tblJustrpt", true);
                        c.procTabLock(cmdBack16, "tabDownload", true);
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                        { c.procTabLock(cmdBack16, "tblValidate197", true); }

                    }

                    if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                    {
                        c.procTabLock(cmdBack16, "tblPANVerify", true);
                        if (ArrOpenConn[8] == "DNF1")
                        { c.procTabLock(cmdBack16, "tblValidate197", true); }
                    }

                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/");
                    DocComplete = false;
                    while (DocComplete == false)
                    {
                        Application.DoEvents();
                    }

                    if (webBrowser1.Url.ToString().Contains("/login.xhtml") == false)
                    {
                        string s;

                        MessageBox.Show("Login successful", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        s = "Select Quarter,FormNo as 'Form Number',RRRNo as 'PRN / Token Number',RRRDate as 'PRN / Token Date',iif(len(RRRNo)=15,'<<Click Here>>','-') as SendRequest,'' as 'Last Requested Date','' as 'Last Requested Number' from eTdsTotals";

                        if (ArrOpenConn[0] != "ACCESS") s = "Select [Quarter],FormNo as 'Form Number',PRNNo as 'PRN / Token Number',RDate as 'PRN / Token Date',case when len( eTdsFile.PRNNo )=15 then '<<Click Here>>' else '-' end as SendRequest,'' as 'Last Requested Date','' as 'Last Requested Number' from etdsFile";

                        if (AppName != "DNF" && AppName != "DNF1")
                        {
                            msflxConsolFile.DataSource = c.FillDataGrid(s, strOpConn).Tables[0];
                            mshflxForm16a.DataSource = c.FillDataGrid(s, strOpConn).Tables[0];

                            mshflxForm16.DataSource = c.FillDataGrid(s, strOpConn).Tables[0];
                            msflxJustReport.DataSource = c.FillDataGrid(s, strOpConn).Tables[0];
                            if (ArrOpenConn[0] == "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPAC")
                            {
                                s = "Select GLCD as DeducteeCode,ACNAME as DeducteeName,SPLREFNO as CertificateNo,Pan1 as PAN,'<<Click Here>>' as Verify,'" + SqlText(ArrOpenConn[6]) + "' as FY,'' as Reason from Payee where SPLREFNO is not null and splsection not in ('197A','Transport','Penal Rate','Threshold','S')";
                            }
                            else if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                            {
                                s = "Select DeducteeMaster.DeducteeCode,DeducteeName,AOCert as CertificateNo,PAN,'<<Click Here>>' as Verify,'" + SqlText(ArrOpenConn[6]) + "' as FY,'' as Reason from DeducteeMaster inner join LowerRate on DeducteeMaster.deducteecode=LowerRate.deducteecode where AOCert is not null and ReasonLN ='A'";
                            }

                            dtGridCertificate.DataSource = c.FillDataGrid(s, strOpConn).Tables[0];

                            if (ArrOpenConn[0] == "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPAC")
                            {
                                s = "Select p.GLCD as DeducteeCode,p.ACNAME as DeducteeName,FormNo,p.Pan1 as PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + SqlText(ArrOpenConn[6]) + "' as FinancialYear from Payee p inner join FormVerification f on p.tdscode=f.TDSCODE where (p.Pan1 is not null and p.Pan1 not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))";
                            }
                            else if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                            {
                                if (BlnIgnoreTransactions == true)
                                { s = "Select DeducteeCode,DeducteeName,eFormNo as 'Form Number',PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + SqlText(ArrOpenConn[6]) + "' as FinancialYear from DeducteeMaster p inner join TdsCode f on p.tdscode=f.TDSCODE where (p.Pan is not null and p.PAN <>'' and p.Pan not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))"; }
                                else
                                { s = "Select distinct p.DeducteeCode,p.DeducteeName,eFormNo as 'Form Number',p.PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + SqlText(ArrOpenConn[6]) + "' as FinancialYear from DeducteeMaster p inner join TdsCode f on p.tdscode=f.TDSCODE inner join Transactions t on p.deducteecode=t.deducteecode  where (p.Pan is not null and p.PAN <>'' and p.Pan not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))"; }
                            }
                            dtGridPanVerify.DataSource = c.FillDataGrid(s, strOpConn).Tables[0];
                        }
                        else
                        {
                            c.GetData(ArrOpenConn[1]);
                            dtGridPanVerify.DataSource = c.dtDDRec;
                            if (AppName == "DNF1")
                            {
                                dtGridCertificate.DataSource = c.dtCertValidation;
                            }
                        }

                        lblTotPan.Text = "Total PAN : " + Convert.ToString(dtGridPanVerify.Rows.Count - 1);
                        btnExportExcel.Enabled = false;
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                        {
                            dtGridPanVerify.Columns[0].Width = 75;
                            dtGridPanVerify.Columns[1].Width = 175;
                            if (AppName == "DNF" || AppName == "DNF1")
                            {
                                dtGridPanVerify.Columns[2].Width = 75;
                                dtGridPanVerify.Columns[7].Width = 75;
                            }
                            dtGridPanVerify.Columns[3].Width = 75;
                            dtGridPanVerify.Columns[4].Width = 100;
                            dtGridPanVerify.Columns[5].Width = 175;
                            if (AppName != "DNF" && AppName != "DNF1")
                            {
                                dtGridPanVerify.Columns[2].Visible = false;
                                dtGridPanVerify.Columns[7].Visible = false;
                            }
                        }
                        Application.DoEvents();

                        if (AppName != "DNF" && AppName != "DNF1")
                        {
                            c.procFillGridVal(msflxConsolFile, fraReqCon, ArrOpenConn[1], ArrOpenConn[5], "1", ArrOpenConn[0]);
                            c.procFillGridVal(mshflxForm16a, fraReqForm16a, ArrOpenConn[1], ArrOpenConn[5], "2", ArrOpenConn[0]);
                            c.procFillGridVal(msflxJustReport, pnlJS, ArrOpenConn[1], ArrOpenConn[5], "3", ArrOpenConn[0]);
                            c.procFillGridVal(mshflxForm16, fraReqForm16, ArrOpenConn[1], ArrOpenConn[5], "4", ArrOpenConn[0]);

                            c.procFillGrid(msflxConsolFile);
                            c.procFillGrid(mshflxForm16a);
                            c.procFillGrid(msflxJustReport);
                            c.procFillGrid(mshflxForm16);
                            c.procFillGrid(dtGridCertificate);
                        }

                        c.procFillGrid(dtGridPanVerify);
                        if (AppName == "DNF1")
                        {
                            c.procFillGrid(dtGridCertificate);
                        }

                        if (File.Exists(ArrOpenConn[7] + ".sys"))
                        {
                            File.Delete(ArrOpenConn[7] + ".sys");
                        }

                        if (chkRemember.Checked == true)
                        {
                            try
                            {
                                FileStream w = File.Create(ArrOpenConn[7] + ".sys");
                                w.Close();
                                File.WriteAllText(ArrOpenConn[7] + ".sys", Crypto.EncryptStringAES(txtUserID.Text + "," + txtPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                            }
                            catch { }
                        }
                        txtUserID.Enabled = false;
                        txtPassword.Enabled = false;
                        chkRemember.Enabled = false;

                        btnLogin.Text = "Logout";
                        btnLogin.Enabled = true;
                        blnLoginClick = false;


                        c.procFillGrid(msflxConsolFile);
                        c.procFillGrid(mshflxForm16a);
                        c.procFillGrid(msflxJustReport);
                        c.procFillGrid(dtGridCertificate);
                        c.procFillGrid(dtGridPanVerify);
                        blnLoginSuccess = true;
                    }
                    else
                    {
                        MessageBox.Show("Invalid details!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Application.DoEvents();

                }


            }
            //End of If For Login Tab
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            DocComplete = true;
        }

    }
}

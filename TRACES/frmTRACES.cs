/*
 * A Windows Forms screen that logs into the TRACES TDS portal through an embedded web browser,
 * copying the user ID, password, TAN and verification code into the page's form fields. It waits
 * for pages by pumping messages in loops on the DocComplete flag, which the DocumentCompleted
 * handler sets. After a successful login it fills the form's grids with SQL queries or data from
 * c, choosing queries by database type (ArrOpenConn[0]) and product (ArrOpenConn[8] and AppName).
 * It can also save the credentials to a ".sys" file. Pressing the same button again logs out and
 * clears the grids.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        #region "Variables"
        /// <summary>
        /// Wait flag for page loads. Cleared before a navigation; set by
        /// webBrowser1_DocumentCompleted and by the login polling loop. The loops in btnLogin_Click
        /// spin on it until it turns true.
        /// </summary>
        bool DocComplete;
        bool DocComplete1;
        /// <summary>
        /// Settings array read by index. [0] is compared with "ACCESS" to pick the SQL dialect, [8]
        /// names the product, [6] goes into the FY columns, [7] is the path prefix of the
        /// remembered-credentials file, and [1] and [5] are passed to c.
        /// </summary>
        public string[] ArrOpenConn;
        public bool blnStrart;
        int intViewClicks = 0;
        bool blnLoginSuccess = true, blnLoginClick = true;
        bool blnViewClick = false;
        bool blnLogOut = false;
        /// <summary>
        /// Connection string passed to every c.FillDataGrid call at login.
        /// </summary>
        string strOpConn = "";
        Common c = new Common();
        int intReqNoStart = 0;
        string strDownLoadID = "";
        string strIDVal = "";
        ArrayList ArryExcel = new ArrayList();
        string strStoreProcessId = "";
        public bool BlnIgnoreTransactions = false;
        /// <summary>
        /// When this is "DNF" or "DNF1", tab locking and most grid queries are skipped, and the PAN
        /// grid comes from c instead.
        /// </summary>
        public static string AppName = "";
        public static string dbtype = "";
        string CoCd = "";
        string ExcelFileNm = "";
        /// <summary>
        /// Written into the page's "tanpan" field at login.
        /// </summary>
        string strTAN = "";
        Excel.Application MyApp;
        Excel.Workbook MyBook;
        Excel.Worksheet MySheet;
        #endregion

        #region "Controls"
        private IContainer components = null;
        #endregion

        public frmTRACES()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
        /// into "". For example, "2019'20" becomes "2019''20".
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// The button toggles on its caption. "Logout" runs the logout branch; any other caption
        /// runs the login steps. It only acts while the "TDSLogin" tab is selected.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            dynamic oImg1;

            if (cmdBack16.SelectedTab.Name == "TDSLogin")
            {
                if (btnLogin.Text == "Logout")
                {
                    // Logout: opens the portal's logout page, then resets the form to its
                    // logged-out state.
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
                    // The user ID and password are kept only when "Remember" is checked.
                    if (chkRemember.Checked == false)
                    {
                        txtUserID.Text = "";
                        txtPassword.Text = "";
                    }
                    txtCode.Text = "";
                    txtUserID.Enabled = true;
                    txtPassword.Enabled = true;
                    chkRemember.Enabled = true;
                    // Each grid gets a new empty table, so no data from the session stays visible
                    // after logout.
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
                        // If the browser is no longer on the login page, the verification image
                        // the user typed from is stale. The login page is loaded again, the code
                        // box is cleared, and the user is asked to type the new code, so this
                        // click does not log in.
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

                    // Stops here if the page has no "userId" element, which means the login form
                    // has not loaded.
                    if (IsElementExsist("userId") == false)
                    {
                        MessageBox.Show("No response from website.Please try after sometime.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    oImg1 = webBrowser1.Document.GetElementById("captchaImg");

                    // Fills the portal's login fields by setting their InnerText, then clicks its
                    // login button. Other steps follow only after the page responds.
                    webBrowser1.Document.GetElementById("userId").InnerText = txtUserID.Text;
                    webBrowser1.Document.GetElementById("psw").InnerText = txtPassword.Text;
                    webBrowser1.Document.GetElementById("tanpan").InnerText = strTAN;
                    webBrowser1.Document.GetElementById("captcha").InnerText = txtCode.Text;
                    webBrowser1.Document.GetElementById("clickLogin").InvokeMember("click");
                    btnLogin.Enabled = false;
                    // Polls until the page responds. An err_Summary element with text means the
                    // login failed: the error is shown and the method returns. An empty
                    // err_Summary element, or a DocumentCompleted event, ends the loop. Exceptions
                    // raised while the document changes are swallowed, and polling continues.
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

                                    // A wrong verification code keeps the ID and password for
                                    // another try. Any other error clears them.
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

                    // Tab locking through c happens only for apps other than DNF/DNF1. The 197
                    // validation tab is also left out for the "TdsPac" and "saltds" products.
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

                    // Opens the portal home page and waits for DocumentCompleted before checking
                    // where the browser ended up.
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/");
                    DocComplete = false;
                    while (DocComplete == false)
                    {
                        Application.DoEvents();
                    }

                    // Login counts as successful only if the portal did not send the browser back
                    // to a login.xhtml page.
                    if (webBrowser1.Url.ToString().Contains("/login.xhtml") == false)
                    {
                        string strSQL;

                        MessageBox.Show("Login successful", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Access query on eTdsTotals. SendRequest shows "<<Click Here>>" only when
                        // the PRN/token number is 15 characters long, otherwise "-". The two "Last
                        // Requested" columns start empty.
                        strSQL = "Select Quarter,FormNo as 'Form Number',RRRNo as 'PRN / Token Number',RRRDate as 'PRN / Token Date',iif(len(RRRNo)=15,'<<Click Here>>','-') as SendRequest,'' as 'Last Requested Date','' as 'Last Requested Number' from eTdsTotals";

                        // For any database other than Access, the same columns come from etdsFile
                        // with CASE instead of iif.
                        if (ArrOpenConn[0] != "ACCESS") strSQL = "Select [Quarter],FormNo as 'Form Number',PRNNo as 'PRN / Token Number',RDate as 'PRN / Token Date',case when len( eTdsFile.PRNNo )=15 then '<<Click Here>>' else '-' end as SendRequest,'' as 'Last Requested Date','' as 'Last Requested Number' from etdsFile";

                        if (AppName != "DNF" && AppName != "DNF1")
                        {
                            // The same query fills the four request grids, each with its own query
                            // result.
                            msflxConsolFile.DataSource = c.FillDataGrid(strSQL, strOpConn).Tables[0];
                            mshflxForm16a.DataSource = c.FillDataGrid(strSQL, strOpConn).Tables[0];

                            mshflxForm16.DataSource = c.FillDataGrid(strSQL, strOpConn).Tables[0];
                            msflxJustReport.DataSource = c.FillDataGrid(strSQL, strOpConn).Tables[0];
                            // Certificate grid query. Access with TDSPAC reads Payee rows that
                            // have a certificate number, leaving out the listed special sections.
                            // Non-Access with TDSPACSQL reads deductees joined to LowerRate with
                            // ReasonLN 'A'.
                            if (ArrOpenConn[0] == "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPAC")
                            {
                                strSQL = "Select GLCD as DeducteeCode,ACNAME as DeducteeName,SPLREFNO as CertificateNo,Pan1 as PAN,'<<Click Here>>' as Verify,'" + SqlText(ArrOpenConn[6]) + "' as FY,'' as Reason from Payee where SPLREFNO is not null and splsection not in ('197A','Transport','Penal Rate','Threshold','S')";
                            }
                            else if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                            {
                                strSQL = "Select DeducteeMaster.DeducteeCode,DeducteeName,AOCert as CertificateNo,PAN,'<<Click Here>>' as Verify,'" + SqlText(ArrOpenConn[6]) + "' as FY,'' as Reason from DeducteeMaster inner join LowerRate on DeducteeMaster.deducteecode=LowerRate.deducteecode where AOCert is not null and ReasonLN ='A'";
                            }

                            dtGridCertificate.DataSource = c.FillDataGrid(strSQL, strOpConn).Tables[0];

                            if (ArrOpenConn[0] == "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPAC")
                            {
                                // PAN verification query. Rows whose PAN is empty or one of the
                                // three placeholder codes are left out.
                                strSQL = "Select p.GLCD as DeducteeCode,p.ACNAME as DeducteeName,FormNo,p.Pan1 as PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + SqlText(ArrOpenConn[6]) + "' as FinancialYear from Payee p inner join FormVerification f on p.tdscode=f.TDSCODE where (p.Pan1 is not null and p.Pan1 not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))";
                            }
                            else if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                            {
                                // When true, every deductee with a valid PAN is listed. When
                                // false, the inner join on Transactions keeps only deductees with
                                // at least one transaction, and DISTINCT removes the repeats that
                                // several transactions would cause.
                                if (BlnIgnoreTransactions == true)
                                { strSQL = "Select DeducteeCode,DeducteeName,eFormNo as 'Form Number',PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + SqlText(ArrOpenConn[6]) + "' as FinancialYear from DeducteeMaster p inner join TdsCode f on p.tdscode=f.TDSCODE where (p.Pan is not null and p.PAN <>'' and p.Pan not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))"; }
                                else
                                { strSQL = "Select distinct p.DeducteeCode,p.DeducteeName,eFormNo as 'Form Number',p.PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + SqlText(ArrOpenConn[6]) + "' as FinancialYear from DeducteeMaster p inner join TdsCode f on p.tdscode=f.TDSCODE inner join Transactions t on p.deducteecode=t.deducteecode  where (p.Pan is not null and p.PAN <>'' and p.Pan not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))"; }
                            }
                            dtGridPanVerify.DataSource = c.FillDataGrid(strSQL, strOpConn).Tables[0];
                        }
                        else
                        {
                            // DNF/DNF1 path: c loads data for ArrOpenConn[1], and the PAN grid
                            // binds to c.dtDDRec. Only DNF1 also binds the certificate grid, to
                            // c.dtCertValidation.
                            c.GetData(ArrOpenConn[1]);
                            dtGridPanVerify.DataSource = c.dtDDRec;
                            if (AppName == "DNF1")
                            {
                                dtGridCertificate.DataSource = c.dtCertValidation;
                            }
                        }

                        // One is taken off the grid's row count. A grid showing 11 rows reports
                        // "Total PAN : 10".
                        lblTotPan.Text = "Total PAN : " + Convert.ToString(dtGridPanVerify.Rows.Count - 1);
                        btnExportExcel.Enabled = false;
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                        {
                            // Fixed widths for the PAN grid columns. Columns 2 and 7 are sized for
                            // DNF/DNF1 and hidden for other apps.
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
                            // Each request grid is passed to c with its panel and a number from
                            // "1" to "4" that tells the four grids apart.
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

                        // An existing credentials file is always deleted first. It is written
                        // again only when "Remember" is checked, so unchecking the box removes the
                        // stored login on the next successful login.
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
                                // Stores "userID,password", joined by a comma and passed through
                                // Crypto.EncryptStringAES. A failure to write is ignored, and
                                // login continues.
                                File.WriteAllText(ArrOpenConn[7] + ".sys", Crypto.EncryptStringAES(txtUserID.Text + "," + txtPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                            }
                            catch { }
                        }
                        // The credential boxes are locked while logged in. The "Logout" caption
                        // sends the next click to the logout branch.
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
                        // The browser was redirected back to the login page, so the credentials
                        // were not accepted.
                        MessageBox.Show("Invalid details!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Application.DoEvents();

                }


            }
            //End of If For Login Tab
        }

        /// <summary>
        /// Fires after each page load and releases whichever wait loop in btnLogin_Click is
        /// spinning on DocComplete.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            DocComplete = true;
        }

    }
}

/*
 * Runs the form's startup and two request workflows that fill in pages of the TRACES web portal
 * inside webBrowser1. frmTRACES_Load splits a '~'-separated command-line argument into
 * ArrOpenConn, AppName, dbtype and strTAN. Those fields later decide which tabs stay, which SQL
 * dialect is built and which database c.DsConn queries. Clicking column 4 of a grid row checks
 * RequestDetail for an earlier request, fills a challan combo and opens a request panel, and
 * picking a challan hands the panel's text boxes to c. The confirm buttons then read those boxes
 * and walk the portal page by page, calling Loading and Wait between steps, and reach
 * c.procInsertInToTable only after the last success check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Globalization;
using System.Security.Principal;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        private void frmTRACES_Load(object sender, EventArgs e)
        {
            // The Shown handler is attached here rather than run now, so the portal login page is
            // requested only after the form has first been displayed.
            this.Shown += new System.EventHandler(this.frmTRACES_Shown);
            
            try
            {

                bool blnjsonExists;
                // Registry.GetValue returns null when the key itself is missing, so ToString
                // throws and the catch launches json.reg without waiting. When the key exists but
                // has no CLSID value, "Not Exist" comes back and the import runs with a 10000 ms
                // wait limit. The import is skipped only when both application/json and text/json
                // have a CLSID.
                try
                {
                    blnjsonExists = ((Registry.GetValue("HKEY_CLASSES_ROOT\\MIME\\Database\\Content Type\\application/json", "CLSID", "Not Exist").ToString() != "Not Exist") && (Registry.GetValue("HKEY_CLASSES_ROOT\\MIME\\Database\\Content Type\\text/json", "CLSID", "Not Exist").ToString() != "Not Exist"));
                    if (blnjsonExists == false)
                    {
                        Process.Start(Application.StartupPath + "/json.reg").WaitForExit(10000);
                    }
                }
                catch
                {
                    Process.Start(Application.StartupPath + "/json.reg");
                }

                
                // The variable is reused here: the flag becomes true exactly when the marker file
                // exists next to the executable, and the file's contents are never read.
                blnjsonExists = File.Exists(Application.StartupPath + "\\txtIgnoreTransactions.txt");
                if (blnjsonExists == true)
                {
                    BlnIgnoreTransactions = true;
                }
                else
                {
                    BlnIgnoreTransactions = false;
                }

                // All six tabs go through c.procTabLock with false before any argument is parsed,
                // so this also happens when the program starts without arguments. Reset repeats
                // the call for the first four.
                c.procTabLock(cmdBack16, "RequestConsolidatedTDSTCSStatement", false);
                c.procTabLock(cmdBack16, "fraForm16ARequest", false);
                c.procTabLock(cmdBack16, "tblJustrpt", false);
                c.procTabLock(cmdBack16, "tabDownload", false);
                c.procTabLock(cmdBack16, "tblValidate197", false);
                c.procTabLock(cmdBack16, "tblPANVerify", false);

                // Without a first argument nothing below runs, so no database, TAN or saved login
                // is set up.
                if (Environment.GetCommandLineArgs().Length > 1)
                {
                    strOpConn = Environment.GetCommandLineArgs()[1].ToString();
                    // Fields used in this file: 0 is the database type (passed to c.DsConn and
                    // compared with "ACCESS"), 2 the Excel file name, 7 the TAN, 8 the application
                    // name and 9 the company code. With fewer than nine fields, ArrOpenConn[8]
                    // throws and the outer catch shows the message. strOpConn keeps the whole
                    // unsplit string.
                    ArrOpenConn = (Environment.GetCommandLineArgs()[1].ToString()).Split('~');

                    // Index 9 is read only for apps other than TdsPac and saltds, so those two may
                    // pass just nine fields.
                    if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                    {
                        CoCd = ArrOpenConn[9];
                    }

                    ExcelFileNm = ArrOpenConn[2];
                    AppName = ArrOpenConn[8];
                    strTAN = ArrOpenConn[7];
                    lblTAN.Text = strTAN;

                    dbtype = ArrOpenConn[0];
                    // DNF and DNF1 skip c.procCreateTable and lose the consolidated-statement,
                    // Form 16A, justification and download tabs. Every other app passes the full
                    // argument string to c.procCreateTable.
                    if (AppName != "DNF" & AppName != "DNF1")
                    {
                        c.procCreateTable(strOpConn);
                    }
                    else
                    {

                        cmdBack16.TabPages.Remove(RequestConsolidatedTDSTCSStatement);
                        cmdBack16.TabPages.Remove(fraForm16ARequest);
                        cmdBack16.TabPages.Remove(tblJustrpt);
                        cmdBack16.TabPages.Remove(tabDownload);
                        // AppName is DNF or DNF1 inside this branch, so the TdsPac test never
                        // decides anything: DNF also loses tblValidate197 and DNF1 keeps it.
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "DNF1")
                        {
                            cmdBack16.TabPages.Remove(tblValidate197);
                        }
                    }

                    System.Windows.Forms.Application.DoEvents();

                    // Only saltds gets the Form 16 grid and caption. Every other app, DNF and DNF1
                    // included, gets the Form 16A grid, even though those two removed the
                    // fraForm16ARequest tab above.
                    if (AppName == "saltds")
                    {
                        mshflxForm16.Visible = true;
                        fraForm16ARequest.Text = "Download Form 16";
                        mshflxForm16a.Visible = false;
                    }
                    else
                    {
                        mshflxForm16.Visible = false;
                        fraForm16ARequest.Text = "Download Form 16A";
                        mshflxForm16a.Visible = true;
                    }


                    // TdsPac and saltds drop both validation tabs. Taken with the DNF rules above,
                    // tblPANVerify is removed only for these two apps.
                    if (ArrOpenConn[8] == "TdsPac" || ArrOpenConn[8] == "saltds")
                    {
                        cmdBack16.TabPages.Remove(tblValidate197);
                        cmdBack16.TabPages.Remove(tblPANVerify);
                    }

                    // The remembered login is read from a file named TAN + ".sys", resolved
                    // against the current working directory rather than StartupPath. The decrypted
                    // text is split on commas: field 0 is the user ID and field 1 the password.
                    // Any failure, such as a missing second field or a decryption error, is
                    // swallowed, and chkRemember may already be ticked by then.
                    try
                    {

                        if (File.Exists(ArrOpenConn[7] + ".sys"))
                        {
                            chkRemember.Checked = true;

                            string[] strLogin = null;
                            string decryptedStr = Crypto.DecryptStringAES(File.ReadAllText(ArrOpenConn[7] + ".sys"), "ENCRYPTION_KEY_PLACEHOLDER");
                            strLogin = decryptedStr.Split(',');
                            txtUserID.Text = strLogin[0].ToString();
                            txtPassword.Text = strLogin[1].ToString();
                        }
                    }
                    catch
                    {
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure anywhere in setup skips the remaining steps and only shows the
                // message, but the Shown handler attached above still runs.
                MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            System.Windows.Forms.Application.DoEvents();

        }

        /// <summary>
        /// Doubles every single quote so a grid value can sit inside a quoted SQL literal; for
        /// example ab'c becomes ab''c. A null cell becomes an empty string through
        /// Convert.ToString. Every query in this file wraps grid values with it.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

	
        #region"Forms16- TDS Tracesweb Download Forms"
        
	/// <summary>
	/// Runs once, after Load. Navigation to the login page is started first, then Loading and
	/// SetImage are called in that order.
	/// </summary>
	private void frmTRACES_Shown(object sender, EventArgs e)
        {
            webBrowser1.Refresh();
            webBrowser1.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
            Loading();
            SetImage();
            System.Windows.Forms.Application.DoEvents();
        }
	
	private void cmdBack_Click(object sender, EventArgs e)
        {
            fraReqCon.Visible = false;
        }

        private void msflxConsolFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Column 2 must hold exactly 15 characters and the click must land on a non-empty
                // column 4. Anything else returns without a message, including a header click
                // (RowIndex -1) or a null cell whose ToString throws into the catch.
                if (msflxConsolFile.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                {
                    return;
                }

                if (e.ColumnIndex != 4 || msflxConsolFile.Rows[e.RowIndex].Cells[4].Value.ToString() == "")
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            string strSQL;
            strSQL = "";
            // RequestType '1' matches the "1" that cmdConfirm_Click passes to
            // c.procInsertInToTable. Because of GROUP BY RequestNo, one row is returned per
            // request number, and the prompt shows only the first row returned. Answering No
            // returns before the panel opens.
            strSQL = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='1' and FormNo='" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[1].Value) + "' " +
                  "And Quarter='" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' Group by RequestNo";

            DataSet rsRequestNo = new DataSet();
            rsRequestNo = c.DsConn(ArrOpenConn[0], strSQL);
            if (rsRequestNo.Tables[0].Rows.Count > 0)
            {

                if (MessageBox.Show("The last request no was sent on " + rsRequestNo.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + rsRequestNo.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            fraReqCon.Visible = true;
            // Column 0 supplies the quarter and column 1 the form number. The test (Quarter = q or
            // q = 'Y') makes a quarter value of Y match every quarter. The default joins challan,
            // tran and formverification. saltds replaces it, and an ACCESS database then replaces
            // either one, so ACCESS wins over saltds. The ACCESS version names its derived table
            // a.
            strSQL = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran,formverification where challan.period=tran.period and challan.period is not null and (challan.Quarter =" +
            "'" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') and formverification.tdscode= tran.tdscd and formverification.formno='" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.Challan,tran.period )";
            if (AppName == "saltds")
            {
                strSQL = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
                "'" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo)";
            }
            if (ArrOpenConn[0] == "ACCESS")
            {
                strSQL = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions,tdscode  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
                "'" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y')  and tdscode.tdscode= Transactions.tdscode and tdscode.eformno='" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.BankChlnNo,Transactions.ChallanNo )a";
            }
            // The combo and the nine fields are cleared before the refill, so data from a
            // previously clicked row does not linger if the queries return nothing.
            cmbChallnSrno.Text = "";
            c.procClear(txtBsrCode, txtChallamt, txtDateofDeposit, txtPan1, txtDedAmt1, txtPan2, txtDedAmt2, txtPan3, txtDedAmt3);

            c.proCmbChallanSrno(cmbChallnSrno, strSQL);
            // This fallback runs when the form-filtered query yields no challan. It drops the form
            // filter and keeps only challans whose join gives fewer than 3 rows: a challan joined
            // to 2 rows for the quarter is listed, and one joined to 3 is not.
            if (cmbChallnSrno.Items.Count == 0)
            {
                strSQL = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter =" +
                 "'" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                if (AppName == "saltds")
                {
                    strSQL = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
                   "'" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo having count(Deduction.ChallanNo)<3)";
                }
                if (ArrOpenConn[0] == "ACCESS")
                {
                    strSQL = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
                   "'" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo having count(Transactions.ChallanNo)<3)a";
                }
                c.proCmbChallanSrno(cmbChallnSrno, strSQL);
            }

            // The four text boxes passed here are the ones cmdConfirm_Click later sends as token,
            // form type, quarter and financial year.
            c.procSendDet(msflxConsolFile, txtPrn, txtFormNo, txtQuarter, txtFinYr);


        }

        /// <summary>
        /// Column 0 of the current row, the same quarter column the challan queries filter on, goes
        /// to c.procCmbInfoFill together with the nine fields cmdConfirm_Click later sends to the
        /// portal.
        /// </summary>
        private void cmbChallnSrno_SelectedIndexChanged(object sender, EventArgs e)
        {
            c.procCmbInfoFill(cmbChallnSrno, msflxConsolFile.Rows[msflxConsolFile.CurrentRow.Index].Cells[0].Value.ToString(), txtBsrCode, txtChallamt, txtDateofDeposit, txtPan1, txtDedAmt1, txtPan2, txtDedAmt2, txtPan3, txtDedAmt3);
        }
	#endregion
        #region "Form16A - TDS Tracesweb Download Forms"
        /// <summary>
        /// Same flow as msflxConsolFile_CellClick, but for the Form 16A grid, RequestType '2' and
        /// the 16a panel and controls.
        /// </summary>
        private void mshflxForm16a_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (mshflxForm16a.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                {
                    return;
                }

                if (e.ColumnIndex != 4 || mshflxForm16a.Rows[e.RowIndex].Cells[4].Value.ToString() == "")
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            string strSQL;
            strSQL = "";
            strSQL = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='2' and FormNo='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[1].Value) + "' " +
                  "And Quarter='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' Group by RequestNo";

            DataSet rsRequestNo = new DataSet();
            rsRequestNo = c.DsConn(ArrOpenConn[0], strSQL);
            if (rsRequestNo.Tables[0].Rows.Count > 0)
            {

                if (MessageBox.Show("The last request no was sent on " + rsRequestNo.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + rsRequestNo.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            fraReqForm16a.Visible = true;
            strSQL = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran,formverification where challan.period=tran.period and challan.period is not null and (challan.Quarter =" +
             "'" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') and  formverification.tdscode= tran.tdscd and formverification.formno='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.Challan,tran.period )";
            if (AppName == "saltds")
            {
                strSQL = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
                "'" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo )";
            }
            if (ArrOpenConn[0] == "ACCESS")
            {
                strSQL = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions,tdscode  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
                "'" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y')  and tdscode.tdscode= Transactions.tdscode and tdscode.eformno='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.BankChlnNo,Transactions.ChallanNo )a";
            }
            cmbChallnSrno16a.Text = "";
            c.procClear(txtBsrCode16a, txtChallamt16a, txtDateofDeposit16a, txtPan116a, txtDedAmt116a, txtPan216a, txtDedAmt216a, txtPan316a, txtDedAmt316a);

            c.proCmbChallanSrno(cmbChallnSrno16a, strSQL);
            if (cmbChallnSrno16a.Items.Count == 0)
            {
                strSQL = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter =" +
               "'" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                // This branch assigns the same challan/tran query as the default above, so for
                // saltds the fallback here joins challan and tran. Only an ACCESS database
                // switches it to Transactions.
                if (AppName == "saltds")
                {
                    strSQL = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter =" +
               "'" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                }

                if (ArrOpenConn[0] == "ACCESS")
                {
                    strSQL = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter =" +
              "'" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo having count(Transactions.ChallanNo)<3)a";
                }

                c.proCmbChallanSrno(cmbChallnSrno16a, strSQL);
            }

            c.procSendDet(mshflxForm16a, txtPrn16a, txtFormNo16a, txtQuarter16a, txtFinYr16a);
        }
        private void cmbChallnSrno16a_SelectedIndexChanged(object sender, EventArgs e)
        {
            c.procCmbInfoFill(cmbChallnSrno16a, mshflxForm16a.Rows[mshflxForm16a.CurrentRow.Index].Cells[0].Value.ToString(), txtBsrCode16a, txtChallamt16a, txtDateofDeposit16a, txtPan116a, txtDedAmt116a, txtPan216a, txtDedAmt216a, txtPan316a, txtDedAmt316a);

        }
        private void cmdConfirm_Click(object sender, EventArgs e)
        {
           
            try
            {
                if(cmbChallnSrno.Text=="")
                {
                    MessageBox.Show("Challan Srno cannot be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The session check is a plain text search of the current page. If the phrase is
                // found, Reset logs out instead of submitting anything.
                if (webBrowser1.DocumentText.Contains("your current session has expired") == false)
                {

                    String strhtml;
                    strhtml = "";
                    DocComplete = false;
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/nsdlconsofile.xhtml");
                    Loading();
                    // The financial year and quarter go through c.GetFYValue and c.GetQTR, while
                    // the form number is sent as typed. All three must be set before
                    // download_conso is clicked.
                    webBrowser1.Document.GetElementById("finYr").SetAttribute("value", c.GetFYValue(txtFinYr.Text));
                    webBrowser1.Document.GetElementById("qrtr").SetAttribute("value", c.GetQTR(txtQuarter.Text));
                    webBrowser1.Document.GetElementById("frmType").SetAttribute("value", txtFormNo.Text);
                    webBrowser1.Document.GetElementById("download_conso").InvokeMember("click");
                    Loading();
                    Wait(10);
                    // A false result from HandleSuccessMessage ends the handler without a message,
                    // and nothing reaches c.procInsertInToTable.
                    if (HandleSuccessMessage() == false) return;

                    strhtml = "";
                    HtmlDocument doc;
                    doc = webBrowser1.Document;
                    strhtml = doc.Body.InnerHtml;

                    // When the page contains search2, the normal KYC route is chosen by setting
                    // kycentryfrm first and then clicking search2 and normalkyc in that order.
                    if (strhtml.IndexOf("search2") != -1)
                    {
                        webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
                        webBrowser1.Document.GetElementById("search2").InvokeMember("click");
                        webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
                        Loading();
                    }

                    Wait(10);
                    // The date in txtDateofDeposit is read as two-digit day, separator, two-digit
                    // month, separator, four-digit year. The en-US culture keeps month
                    // abbreviations in English whatever the machine culture. For example, month
                    // digits 11 give index 10, which is Nov, so the field reads dd-Nov-yyyy. Month
                    // 00 gives index -1, which throws into the catch.
                    CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                    System.Globalization.DateTimeFormatInfo dtfi = System.Globalization.DateTimeFormatInfo.GetInstance(ci);
                    int intMonth = Convert.ToInt32(txtDateofDeposit.Text.Substring(3, 2));
                    string monthName =dtfi.AbbreviatedMonthNames[intMonth - 1];

                    if (HandleSuccessMessage() == false) return;

                    // PANs, token, BSR code and challan number are sent as typed. The challan and
                    // deduction amounts pass through c.TextToDecimal first.
                    webBrowser1.Document.GetElementById("token").InnerText = txtPrn.Text;
                    webBrowser1.Document.GetElementById("bsr").InnerText = txtBsrCode.Text;
                    webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDateofDeposit.Text.Substring(0, 2) + "-" + monthName + "-" + txtDateofDeposit.Text.Substring(6, 4); ;
                    webBrowser1.Document.GetElementById("csn").InnerText = cmbChallnSrno.Text;
                    webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtChallamt.Text);
                    webBrowser1.Document.GetElementById("pan1").InnerText = txtPan1.Text;
                    webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtDedAmt1.Text);
                    webBrowser1.Document.GetElementById("pan2").InnerText = txtPan2.Text;
                    webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtDedAmt2.Text);
                    webBrowser1.Document.GetElementById("pan3").InnerText = txtPan3.Text;
                    webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtDedAmt3.Text);
                    webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
                    Loading();
                    Wait(10);
                    System.Windows.Forms.Application.DoEvents();

                    // Only when a redirect element exists is it clicked and the request passed on.
                    // If it is missing, the handler ends silently with nothing recorded.
                    if (webBrowser1.Document != null)
                    {
                        if (webBrowser1.Document.GetElementById("redirect") != null)
                        {
                            webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
                            Loading();
                            Wait(10);
                            if (HandleSuccessMessage() == false) return;
                            // Request type "1" is the value that msflxConsolFile_CellClick looks
                            // up in RequestDetail.
                            c.procInsertInToTable(strOpConn, "1", txtFormNo.Text, txtQuarter.Text, strIDVal, "");
                        }
                    }

                }
                else
                {
                    Reset();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null from GetElementById when the portal page lacks
                // an expected id, is only written through c.WriteLOG. The user sees no message.
                c.WriteLOG(ex.Message);
                return;
            }
        }
        private void cmdBack16a_Click(object sender, EventArgs e)
        {
            fraReqForm16a.Visible = false;
        }
        private void Reset()
        {

            // Does nothing while blnViewClick is true. Otherwise it passes only the four request
            // and download tabs to c.procTabLock, leaving tblValidate197 and tblPANVerify
            // untouched. It then hides both request panels, navigates to logout, sets blnLogOut
            // and tells the user to log in again.
            if (blnViewClick == false)
            {
                c.procTabLock(cmdBack16, "RequestConsolidatedTDSTCSStatement", false);
                c.procTabLock(cmdBack16, "fraForm16ARequest", false);
                c.procTabLock(cmdBack16, "tblJustrpt", false);
                c.procTabLock(cmdBack16, "tabDownload", false);

                fraReqCon.Visible = false;
                fraReqForm16a.Visible = false;
                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/logout.xhtml");
                blnLogOut = true;
                MessageBox.Show("Your current session has expired.Please login again.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnViewClick = false;

            }


        }
        /// <summary>
        /// Mirrors cmdConfirm_Click for Form 16A, using the bulk download fields, a second click
        /// after bulkGo, an IsElementExsist check for redirect, and request type "2".
        /// </summary>
        private void cmdConfirm16a_Click(object sender, EventArgs e)
        {

            try
            {
                if (cmbChallnSrno16a.Text == "")
                {
                    MessageBox.Show("Challan Srno cannot be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (webBrowser1.DocumentText.Contains("your current session has expired") == false)
                {

                    String strhtml;

                    strhtml = "";
                    DocComplete = false;
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/download16a.xhtml");
                    Loading();



                    // The financial year and quarter are converted by c.GetFYValue and c.GetQTR
                    // exactly as on the consolidated page. Only the element ids differ.
                    webBrowser1.Document.GetElementById("bulkfinYr").SetAttribute("value", c.GetFYValue(txtFinYr16a.Text));
                    webBrowser1.Document.GetElementById("bulkquarter").SetAttribute("value", c.GetQTR(txtQuarter16a.Text));
                    webBrowser1.Document.GetElementById("bulkformType").SetAttribute("value", txtFormNo16a.Text);





                    webBrowser1.Document.GetElementById("bulkGo").InvokeMember("click");
                    Loading();

                    Wait(10);
                    // The element with this fixed id is clicked after bulkGo. If the loaded page
                    // lacks it, GetElementById returns null and the resulting exception is logged
                    // by the catch.
                    webBrowser1.Document.GetElementById("j_id1972728517_7cc7de5f").InvokeMember("click");

                    Loading();

                    Wait(10);
                    if (HandleSuccessMessage() == false) return;

                    strhtml = "";
                    HtmlDocument doc;
                    doc = webBrowser1.Document;
                    strhtml = doc.Body.InnerHtml;

                    if (strhtml.IndexOf("search2") != -1)
                    {
                        webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
                        webBrowser1.Document.GetElementById("search2").InvokeMember("click");
                        webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
                        Loading();
                    }

                    Wait(10);

                    webBrowser1.Document.GetElementById("token").InnerText = txtPrn16a.Text;
                    webBrowser1.Document.GetElementById("bsr").InnerText = txtBsrCode16a.Text;
                    // The date conversion follows the same rule as in cmdConfirm_Click: day
                    // digits, an English month abbreviation from the month digits, then the
                    // four-digit year.
                    CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                    System.Globalization.DateTimeFormatInfo dtfi = System.Globalization.DateTimeFormatInfo.GetInstance(ci);
                    int intMonth = Convert.ToInt32(txtDateofDeposit16a.Text.Substring(3, 2));
                    string monthName = dtfi.AbbreviatedMonthNames[intMonth - 1];

                    webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDateofDeposit16a.Text.Substring(0, 2) + "-" + monthName + "-" + txtDateofDeposit16a.Text.Substring(6, 4); ;
                    webBrowser1.Document.GetElementById("csn").InnerText = cmbChallnSrno16a.Text;
                    webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtChallamt16a.Text);
                    webBrowser1.Document.GetElementById("pan1").InnerText = txtPan116a.Text;
                    webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtDedAmt116a.Text);
                    webBrowser1.Document.GetElementById("pan2").InnerText = txtPan216a.Text;
                    webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtDedAmt216a.Text);
                    webBrowser1.Document.GetElementById("pan3").InnerText = txtPan316a.Text;
                    webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtDedAmt316a.Text);
                    webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
                    Loading();

                    // A false result ends the handler without clicking redirect, so no request is
                    // recorded.
                    if (IsElementExsist("redirect") == false) return;


                    webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
                    Loading();

                    if (HandleSuccessMessage() == false) return;
                    // Request type "2" is the value that mshflxForm16a_CellClick looks up in
                    // RequestDetail.
                    c.procInsertInToTable(strOpConn, "2", txtFormNo16a.Text, txtQuarter16a.Text, strIDVal, "");

                }
                else
                {
                    Reset();
                }
            }
            catch (Exception ex)
            {
                // As in cmdConfirm_Click, failures are only logged through c.WriteLOG and the user
                // sees no message.
                c.WriteLOG(ex.Message);
                return;
            }
        }
        #endregion

    }
}

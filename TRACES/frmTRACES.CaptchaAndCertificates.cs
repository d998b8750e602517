/*
 * Links a tax-deduction form to a remote portal, shown in embedded WebBrowser controls, and to a
 * local database reached through the helper object c. Clicking the Form 16 grid checks earlier
 * requests in RequestDetail and fills the challan combo. The query it uses depends on AppName and
 * the connection kind. Clicking column 4 of the certificate grid drives webBrowser1 through a
 * verification page, scrapes the result table into extra grid columns and, for SQL connections
 * tagged TDSPACSQL, adds local consumption and balance figures. SetImage loads the captcha into
 * webBrowser2, HandleSuccessMessage reads confirmation text from webBrowser1, and btnVerify_Click
 * runs PAN checks before calling PanVerification. The flags DocComplete and DocComplete1 and the
 * fields strIDVal and intReqNoStart are shared with the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;

namespace TRACES
{
    public partial class frmTRACES : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs only when column 2 of the clicked row holds exactly 15 characters and the click is
        /// on a non-empty column 4 cell. Any exception during these checks ends the handler
        /// silently, for example a header click where Rows[-1] throws or a null column 2 value.
        /// </summary>
        private void mshflxForm16_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (mshflxForm16.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                {
                    return;
                }
                // Convert.ToString turns a null cell into an empty string, so a null cell in
                // column 4 is rejected the same way as a blank one.
                if (!(e.ColumnIndex == 4 && Convert.ToString(mshflxForm16.Rows[e.RowIndex].Cells[4].Value) != ""))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                return;
            }
            
            string strQry = "";
            // Gets the latest type '1' request date for each request number, using the form number
            // from column 1 and the quarter from column 0. If any rows come back, the prompt below
            // reports only the first row returned.
            strQry = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='1' and FormNo='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[1].Value) + "' And Quarter='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' Group by RequestNo";
            DataSet ds = new DataSet();
            ds = c.DsConn(ArrOpenConn[0], strQry);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Answering No returns before the request panel is shown, so the challan fields
                // keep their earlier contents.
                if (MessageBox.Show("The last request no was sent on " + ds.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + ds.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            fraReqForm16.Visible = true;
            // Default challan query, joining challan to tran on period. A quarter cell holding 'Y'
            // makes the second OR term true, so challans from every quarter are listed.
            strQry = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null   and (challan.Quarter ='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period )";
            if (AppName == "saltds")
            {
                // For saltds, the challan number shown is ScrollNo, joined to Deduction on
                // ChallanNo.
                strQry = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo )";
            }
            // This test runs last, so any non-Access connection replaces both earlier queries,
            // even when AppName is saltds. The trailing alias a names the derived table.
            if (ArrOpenConn[0] != "ACCESS")
            {
                strQry = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo )a";
            }

            // Clears the current challan choice and its dependent fields before the combo is
            // refilled from strQry.
            cmbChallnSrno16.Text = "";
            c.procClear(txtBsrCode16, txtChallamt16, txtDateofDeposit16, txtPan116, txtDedAmt116, txtPan216, txtDedAmt216, txtPan316, txtDedAmt316);
            c.proCmbChallanSrno(cmbChallnSrno16, strQry);

            // Two new TextBox instances fill the middle parameters. They are never added to the
            // form, so nothing procSendDet puts in them is visible.
            c.procSendDet(mshflxForm16, txtPrn16, new TextBox(), new TextBox(), txtFinYr16);
        }

        /// <summary>
        /// Disables Login and Refresh and shows the wait label. It then downloads the captcha with
        /// WebClient only to test the response, and afterwards has webBrowser2 request the same
        /// address again to display it. The image the user sees therefore comes from a second
        /// request.
        /// </summary>
        private void SetImage()
        {
            btnLogin.Enabled = false;
            btnRefresh.Enabled = false;
            lblPlsWait.Visible = true;
            byte[] mImage = null;
            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                // The probe sends its own User-Agent header on this request.
                wc.Headers.Add("User-Agent: Other");
                mImage = wc.DownloadData("https://www.tdscpc.gov.in/app/srv/GetCaptchaImg");
            }
            catch
            {
                // If the download fails, Refresh is turned back on but Login stays disabled, so
                // the user has to retry before logging in.
                MessageBox.Show("No response from website.Please try after sometime.");
                btnRefresh.Enabled = true;
                lblPlsWait.Visible = false;
                return;
            }

            // A response shorter than 1000 bytes is treated as having no usable image: the browser
            // is blanked, and Login stays disabled.
            if (mImage.Length < 1000)
            {
                webBrowser2.DocumentText = "<html></htmL>";
                btnRefresh.Enabled = true;
                lblPlsWait.Visible = false;

            }
            else
            {
                webBrowser2.Refresh(WebBrowserRefreshOption.Completely);

                // DoEvents lets the browser process the navigation before the second full refresh.
                webBrowser2.Navigate("https://www.tdscpc.gov.in/app/srv/GetCaptchaImg");
                Application.DoEvents();
                webBrowser2.Refresh(WebBrowserRefreshOption.Completely);

                // Login is enabled only on this path, after a response of at least 1000 bytes.
                btnLogin.Enabled = true;
                btnRefresh.Enabled = true;
                lblPlsWait.Visible = false;
                Application.DoEvents();
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            SetImage();
        }
        /// <summary>
        /// Marks that webBrowser2 finished loading a document. Nothing in this code resets the
        /// flag.
        /// </summary>
        private void webBrowser2_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            DocComplete1 = true;
        }

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        private void ChkInternetConn()
        {
        }

        /// <summary>
        /// Tests webBrowser1's page text against known confirmation messages in a fixed order. On
        /// the first match it shows a dialog and returns true; if none match it returns false.
        /// Where a message carries a request number, the code takes the 8 characters that follow
        /// the message, stores them in strIDVal and leaves their start offset in intReqNoStart.
        /// </summary>
        private bool HandleSuccessMessage()
        {
            string strMsg = "";
            // Contains is case-sensitive and needs the exact spacing shown. The offset search,
            // however, lowercases both the page and strMsg. For example, a message found at index
            // 100 with strMsg 110 characters long gives intReqNoStart 210, and characters 210 to
            // 217 are read.
            if (webBrowser1.DocumentText.ToString().Contains("Request for   NSDL Conso File has already been submitted") )
            {
                strMsg = "Request for   NSDL Conso File has already been submitted for the selected input criteria. Request Number is  ".ToLower();
                intReqNoStart = webBrowser1.DocumentText.ToLower().IndexOf(strMsg) + strMsg.Length;
                // Periods are removed from the 8 characters, so a full stop that falls inside that
                // span does not end up in strIDVal.
                strIDVal = webBrowser1.DocumentText.Substring(intReqNoStart, 8).Replace(".", "");
                MessageBox.Show("Request for NSDL Conso File has already been submitted for the selected input criteria. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if (webBrowser1.DocumentText.ToString().Contains("Request for    NSDL Conso File has been submitted. Request Number is  "))
            {
                strMsg = "Request for    NSDL Conso File has been submitted. Request Number is  ".ToLower();
                intReqNoStart = webBrowser1.DocumentText.ToLower().IndexOf(strMsg) + strMsg.Length;
                strIDVal = webBrowser1.DocumentText.Substring(intReqNoStart, 8).Replace(".", "");
                MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if (webBrowser1.DocumentText.Contains("Request for bulk PANs has already been submitted"))
            {
                // No request number is read for bulk PANs, and strIDVal and intReqNoStart are left
                // as they were.
                MessageBox.Show("Request for bulk PANs has already been submitted. New request can be submitted only after the existing request is processed. Request for individual PANs can be submitted if there is no pending request for the same.", "TRACES", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if (webBrowser1.DocumentText.Contains("Request for    Form 16A has been submitted. Request Number is  "))
            {
                strMsg = "Request for    Form 16A has been submitted. Request Number is  ".ToLower();
                intReqNoStart = webBrowser1.DocumentText.ToLower().IndexOf(strMsg) + strMsg.Length;
                // The Form 16A and Form 16 branches keep any period found in the 8 characters.
                strIDVal = webBrowser1.DocumentText.Substring(intReqNoStart, 8);
                MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ".The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if (webBrowser1.DocumentText.Contains("Request for    Form 16 has been submitted. Request Number is  "))
            {
                strMsg = "Request for    Form 16 has been submitted. Request Number is  ".ToLower();
                intReqNoStart = webBrowser1.DocumentText.ToLower().IndexOf(strMsg) + strMsg.Length;
                strIDVal = webBrowser1.DocumentText.Substring(intReqNoStart, 8);
                MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ".The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if(webBrowser1.DocumentText.ToString().Contains("Request for   Justification Report has already been submitted") )
            {
                
                // An already-submitted justification report is reported to the user with the same
                // "has been submitted" wording as a new request.
                strMsg = "Request for   Justification Report has already been submitted for the selected input criteria. Request Number is  ".ToLower();
                intReqNoStart = webBrowser1.DocumentText.ToLower().IndexOf(strMsg) + strMsg.Length;
                strIDVal = webBrowser1.DocumentText.Substring(intReqNoStart, 8).Replace(".", "");
                MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if (webBrowser1.DocumentText.ToString().Contains("Request for    Justification Report has been submitted. Request Number is  "))
            {
                strMsg = "Request for    Justification Report has been submitted. Request Number is  ".ToLower();
                intReqNoStart = webBrowser1.DocumentText.ToLower().IndexOf(strMsg) + strMsg.Length;
                strIDVal = webBrowser1.DocumentText.Substring(intReqNoStart, 8).Replace(".", "");
                MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Only clicks on column 4 do anything. The handler clears status column 6 and, once result
        /// columns exist, columns 7 to 13. It then submits the row's PAN and financial year on the
        /// verification page and writes an error, a failure or the scraped certificate details into
        /// the row.
        /// </summary>
        private void dtGridCertificate_CellClick(object sender,DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                dtGridCertificate[6, e.RowIndex].Value = "";
                if (dtGridCertificate.Columns.Count > 7)
                {
                    dtGridCertificate[7, e.RowIndex].Value = "";
                    dtGridCertificate[8, e.RowIndex].Value = "";
                    dtGridCertificate[9, e.RowIndex].Value = "";
                    dtGridCertificate[10, e.RowIndex].Value = "";
                    dtGridCertificate[11, e.RowIndex].Value = "";
                    dtGridCertificate[12, e.RowIndex].Value = "";
                    dtGridCertificate[13, e.RowIndex].Value = "";
                }

                // Resets DocComplete so the polling loop below runs. Loading is called between the
                // navigation and the first access to the page's fields.
                DocComplete = false;
                Cursor.Current = Cursors.WaitCursor;
                webBrowser1.Refresh();
                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/197certiverfication.xhtml");
                Loading();
                // Fills the PAN from column 3 and the year from column 5 after conversion by
                // c.GetFYValue, then clicks Go.
                webBrowser1.Document.GetElementById("deducteePan").SetAttribute("value", dtGridCertificate.Rows[e.RowIndex].Cells[3].Value.ToString());
                webBrowser1.Document.GetElementById("financialYear").SetAttribute("value", c.GetFYValue(dtGridCertificate.Rows[e.RowIndex].Cells[5].Value.ToString()));
                webBrowser1.Document.GetElementById("clickGo").InvokeMember("click");
                Wait(10);
                Application.DoEvents();

                // The body always ends by setting DocComplete to true, so the loop runs at most
                // once. It returns early, writing the text into column 6, when err_Summary has
                // text, or when err_Summary exists without text but message has text. Any
                // exception here is ignored.
                while (DocComplete == false)
                {
                    try
                    {
                        if (webBrowser1.Document.GetElementById("err_Summary")!=null)
                        {
                            if (webBrowser1.Document.GetElementById("err_Summary").InnerText != null)
                            {
                                dtGridCertificate[6, e.RowIndex].Value = webBrowser1.Document.GetElementById("err_Summary").InnerText.ToString();
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                            if (webBrowser1.Document.GetElementById("message") != null && webBrowser1.Document.GetElementById("message").InnerText != null)
                            {
                                dtGridCertificate[6, e.RowIndex].Value = webBrowser1.Document.GetElementById("message").InnerText.ToString();
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                            Wait(10);
                        }
                    }
                    catch { }
                    DocComplete = true;
                }

                Application.DoEvents();
                // Pumps messages until the page reports Complete. There is no time limit on this
                // wait.
                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }

                int intCt = 0;
                // Waits up to four times with Wait(10) for the result table to have text. If the
                // text is still missing after that, the row shows "Connection Fail !" and the
                // handler stops.
                while (webBrowser1.Document.GetElementById("certiVerifyTab").InnerText == null)
                {
                    if (intCt < 4)
                    {
                        Wait(10); intCt += 1;
                    }
                    else
                    {
                        dtGridCertificate[6, e.RowIndex].Value = "Connection Fail !";
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                Application.DoEvents(); 


                // Sets the found status only when column 6 is still empty. If the table appears
                // right after the fourth wait, intCt is 4 and column 6 is left empty.
                if (dtGridCertificate[6, e.RowIndex].Value.ToString() == "" && intCt < 4)
                {
                    dtGridCertificate[6, e.RowIndex].Value = "Ceritificate Found";
                    Cursor.Current = Cursors.Default;
                }
                // Adds nine columns once, giving indexes 7 to 15. The clearing step at the top
                // covers only 7 to 13, so columns 14 and 15 keep their old values until they are
                // rewritten.
                if (dtGridCertificate.Columns.Count <= 7)
                {
                    dtGridCertificate.Columns.Add("DeducteeName", "Deductee Name");
                    dtGridCertificate.Columns.Add("ValidFrom", "Valid From");
                    dtGridCertificate.Columns.Add("ValidUpto", "Valid Upto");
                    dtGridCertificate.Columns.Add("Section", "Section");
                    dtGridCertificate.Columns.Add("TDSRate", "TDS Rate");
                    dtGridCertificate.Columns.Add("CertificateLimit", "Certificate Limit");
                    dtGridCertificate.Columns.Add("TracesAmountConsumed", "Traces Amount Consumed");
                    dtGridCertificate.Columns.Add("AmountConsumed", "Amount Consumed");
                    dtGridCertificate.Columns.Add("BalanceAmount", "Balance Amount");
                }
                
                string[] strArr;
                string[] splitline;
                // Splits the table HTML at each closing TD tag. Only pieces 22 to 30 are used,
                // each by position, and the cell text is whatever follows the first '>'. Pieces 24
                // and 27 are skipped, and the loop stops after piece 30.
                strArr = webBrowser1.Document.GetElementById("certiVerifyTab").OuterHtml.Split(new[] {"</TD>" }, StringSplitOptions.None);
                for (int intt = 0; intt < strArr.Length; intt++)
                {
                    if ((intt >= 22) && (intt <= 30))
                    {
                        splitline = strArr[intt].Split('>');
                        if (intt == 22) { dtGridCertificate[7, e.RowIndex].Value = splitline[1]; }
                        if (intt == 23) { dtGridCertificate[8, e.RowIndex].Value = splitline[1]; }
                        if (intt == 25) { dtGridCertificate[9, e.RowIndex].Value = splitline[1]; }
                        // Drops the first character of the section text; a 5-character piece keeps
                        // characters 1 to 4.
                        if (intt == 26) { dtGridCertificate[10, e.RowIndex].Value = splitline[1].Substring(1,splitline[1].Length-1); }
                        if (intt == 28)
                        {
                            // In pieces 28 to 30, an empty text becomes 0 so the balance
                            // arithmetic below has a number to convert.
                            if(string.IsNullOrEmpty(splitline[1].ToString())){ dtGridCertificate[11, e.RowIndex].Value = 0;}
                            else{dtGridCertificate[11, e.RowIndex].Value = splitline[1];}
                        }
                        if (intt == 29)
                        {
                            if(string.IsNullOrEmpty(splitline[1].ToString())){ dtGridCertificate[12, e.RowIndex].Value = 0;}
                            else{dtGridCertificate[12, e.RowIndex].Value = splitline[1];}
                        }
                        if (intt == 30)
                        {
                            if (string.IsNullOrEmpty(splitline[1].ToString())) { dtGridCertificate[13, e.RowIndex].Value = 0; }
                            else{dtGridCertificate[13, e.RowIndex].Value = splitline[1]; }
                            break;
                        }
                    }
                }

                // Local checks run only when the first ~-separated field of strOpConn is not
                // ACCESS and the ninth field, trimmed and uppercased, is TDSPACSQL.
                string[] checkOption=strOpConn.Split('~');
                if (checkOption[0]!="ACCESS" && checkOption[8].ToUpper().Trim()=="TDSPACSQL")
                {
                    string StrQry = "";
                    // Looks for a LowerRate row that matches company plus deductee code (column
                    // 0), section (column 10), certificate number (column 2), and the from and to
                    // dates exactly as scraped into columns 8 and 9. If no row matches, the status
                    // is changed.
                    StrQry = "select * from lowerrate where Cocd +DeducteeCode ='" + SqlText(CoCd + dtGridCertificate[0, e.RowIndex].Value) + "' and TDSCode ='" + SqlText(dtGridCertificate[10, e.RowIndex].Value) + "' and AOCert ='" + SqlText(dtGridCertificate[2, e.RowIndex].Value) + "' and  FromDate='" + SqlText(dtGridCertificate[8, e.RowIndex].Value) + "' and ToDate='" + SqlText(dtGridCertificate[9, e.RowIndex].Value) + "'";
                    DataSet dsLowerRate = new DataSet();
                    dsLowerRate = c.DsConn(ArrOpenConn[0], StrQry);
                    if (dsLowerRate.Tables[0].Rows.Count == 0)
                    {
                        dtGridCertificate[6, e.RowIndex].Value = "Certificate not in Valid date range";
                    }
                    dsLowerRate.Dispose();


                    // Adds up PaymentAmt for this deductee's transactions that have ReasonLN 'A',
                    // the same section, PAN and certificate, and a DateDeducted inside the
                    // certificate's validity window.
                    StrQry = "select sum(t.PaymentAmt) as ActualConsume from DeducteeMaster d inner join Transactions t on d.Cocd+d.DeducteeCode = t.Cocd +t.DeducteeCode inner join LowerRate l on t.Cocd+t.DeducteeCode = l.Cocd +l.DeducteeCode where  t.Cocd +t.DeducteeCode ='" + SqlText(CoCd + dtGridCertificate[0, e.RowIndex].Value) + "' and t.DateDeducted between '"
                                + SqlText(dtGridCertificate[8, e.RowIndex].Value) + "' and '" + SqlText(dtGridCertificate[9, e.RowIndex].Value) + "' and l.AOCert ='" + SqlText(dtGridCertificate[2, e.RowIndex].Value) + "' and t.TDSCode ='" + SqlText(dtGridCertificate[10, e.RowIndex].Value)
                                + "' and d.PAN ='" + SqlText(dtGridCertificate[3, e.RowIndex].Value) + "' and t.ReasonLN='A' and t.Cocd='" + SqlText(CoCd) + "'";

                    DataSet DSActual = new DataSet();
                    DSActual = c.DsConn(ArrOpenConn[0], StrQry);
                    if (DSActual.Tables[0].Rows.Count > 0)
                    {
                        // SUM returns null when no rows match, which reads as an empty string
                        // here, so 0 is stored instead.
                        if (string.IsNullOrEmpty(DSActual.Tables[0].Rows[0][0].ToString())) 
                        { 
                            dtGridCertificate[14, e.RowIndex].Value = 0;
                        }
                        else{
                            dtGridCertificate[14, e.RowIndex].Value = DSActual.Tables[0].Rows[0][0];
                        }

                    }
                    DSActual.Dispose();
                    // Balance is the limit minus the sum of the TRACES figure and the local
                    // figure. For example, 500000 − (120000 + 30000) = 350000. Each value is
                    // converted from its text form.
                    dtGridCertificate[15, e.RowIndex].Value = Convert.ToDouble(dtGridCertificate[12, e.RowIndex].Value.ToString()) - (Convert.ToDouble(dtGridCertificate[13, e.RowIndex].Value.ToString()) + Convert.ToDouble(dtGridCertificate[14, e.RowIndex].Value.ToString()));
                }
                // For DNF1, the local consumption and balance columns are removed after being
                // filled. That leaves 14 columns, so the add-columns block is not run again on
                // later clicks.
                if (AppName == "DNF1" && dtGridCertificate.Columns.Contains("AmountConsumed"))
                {
                    
                    dtGridCertificate.Columns.Remove("AmountConsumed");
                    dtGridCertificate.Columns.Remove("BalanceAmount");
                }
            }
        }
        /// <summary>
        /// Disables the button while PAN checks run. PanVerification(true, 0) is then called on
        /// every path, including when DNF or DNF1 finds no file.
        /// </summary>
        private void btnVerify_Click(object sender, EventArgs e)
        {
            //Pan Verification Part
            btnVerify.Enabled = false;
            string FilePath = strTAN.ToString() + "_PanVerification.txt";
            string[] arrCon = strOpConn.Split('~');


            if (AppName == "DNF" || AppName == "DNF1")
            {
                // For DNF and DNF1, checks run only if <TAN>_PanVerification.txt exists in the
                // startup folder. Its data is loaded through UpdateDeducteeRecordData before the
                // rows are checked.
                if (File.Exists(Application.StartupPath + "/" + FilePath) == true)
                {
                    c.UpdateDeducteeRecordData(Application.StartupPath + "/" + FilePath);
                    // Rows.Count - 1 leaves out the grid's last row. Cell 3's text is passed for
                    // each checked row.
                    for (int intt = 0; intt < dtGridPanVerify.Rows.Count - 1; intt++)
                    {
                        c.procCheckPANVal(dtGridPanVerify, intt, dtGridPanVerify.Rows[intt].Cells[3].Value.ToString(), arrCon[0].ToString(), AppName);
                    }
                }
            }
            else
            {
                if (AppName != "DNF" && AppName != "DNF1")
                {
                    // Opens the connection from the ~-separated fields, creates the verification
                    // table, then opens ConAccess or conSQL depending on the kind.
                    c.OpenConn(arrCon[0], arrCon[1], arrCon[2], arrCon[3], arrCon[4], arrCon[5]);
                    if (arrCon[0] == "ACCESS")
                    {
                        c.procCreatePanVerifyTable(strOpConn);
                        try
                        {
                            // Any exception from Open is swallowed, so the row checks below still
                            // run even if this Open call failed.
                            c.ConAccess.Open();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else
                    {
                        c.procCreatePanVerifyTable(strOpConn);
                        try
                        {
                            c.conSQL.Open();
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    // Same row range and cell as the DNF path, once the database is prepared.
                    for (int intt = 0; intt < dtGridPanVerify.Rows.Count - 1; intt++)
                    {
                        c.procCheckPANVal(dtGridPanVerify, intt, dtGridPanVerify.Rows[intt].Cells[3].Value.ToString(), arrCon[0].ToString(), AppName);
                    }
                }
            }
            PanVerification(true, 0);
            btnVerify.Enabled = true;
        }
    }
}

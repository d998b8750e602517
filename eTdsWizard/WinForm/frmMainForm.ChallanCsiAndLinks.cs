/*
 * Handles the main form's challan, CSI and link actions. It prints a single challan from the
 * loaded challan dataset, hands deductor details to an external e-payment program, and fetches CSI
 * challan files through a filled-in HTML page, a direct web request or an external helper. It also
 * opens help, release-note and support links. Several handlers share one pattern: validate the
 * inputs, disable the button and show a wait cursor, do the work, then restore both in a finally
 * block, with errors shown in a message box. State is shared through the form's fields:
 * dsChallanPrint supplies the BatchHeader and ChallanDetails tables, strTAN and the year combo
 * boxes set the CSI date range, and the text file at strLastFilePath keeps the last selections,
 * which DownloadCSI appends to and chkFastForward reads back.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Diagnostics;
using System.Media;
using System.Net.Mail;
using Microsoft.Win32;
using System.Security.Principal;

using eTDSWizard.PrintModule;
#endregion

namespace eTDSWizard.WinForm
{
    /// <summary>
    /// Main form of the application
    /// </summary>
    public partial class frmMainForm : Form
    {
        /// <summary>
        /// Checks the challan number, TDS code and company option in that order and stops at the
        /// first one missing. It then builds a copy of the challan dataset that holds only the
        /// chosen challan and passes it to the print module's report generator.
        /// </summary>
        private void btnChallanPrint_Click(object sender, EventArgs e)
        {
            if (cmbChallanNo.Text == "")
            {
                MessageBox.Show("Select Challan Number", strMessageboxHeading, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                cmbChallanNo.Focus();
            }
            else if (cmbTDSCode.Text == "")
            {
                MessageBox.Show("Select TDS Code", strMessageboxHeading, MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                cmbTDSCode.Focus();
            }
            else if (!optCompanies.Checked && !optOtherCompanies.Checked)
            {
                MessageBox.Show("Select option from Companies and Other than Companies ", strMessageboxHeading, MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    // The finally block resets the cursor and re-enables the button, so an
                    // exception anywhere below still leaves the form usable.
                    Cursor = Cursors.WaitCursor;
                    btnChallanPrint.Enabled = false;
                    string strErrorMess = "";
                    PrintModule.Print oChallan = new PrintModule.Print(strApplicationPath);
                    DataSet dschallan = new DataSet();
                    DataTable tblChallan1;
                    // Keeps only the ChallanDetails rows whose record number equals the combo
                    // text. If none match, CopyToDataTable throws InvalidOperationException, and
                    // the catch below shows that message.
                    tblChallan1 = (from s in dsChallanPrint.Tables["ChallanDetails"].AsEnumerable()
                                   where s.Field<string>("ChallanDetailRecordNumber") == cmbChallanNo.Text
                                   select s).CopyToDataTable<DataRow>();

                    tblChallan1.TableName = "ChallanDetails";
                    // Columns created by name alone default to the string type.
                    tblChallan1.Columns.Add("TDSCode");
                    tblChallan1.Columns.Add("CompanyOtherThanCompany");
                    tblChallan1.Columns.Add("ChequeDrownOn");
                    tblChallan1.Columns.Add("ChequeDate");
                    tblChallan1.Columns.Add("PrintingDate");

                    // Only row 0 receives the extra values; any further rows with the same record
                    // number keep these columns empty.
                    tblChallan1.Rows[0]["TDSCode"] = cmbTDSCode.Text;
                    tblChallan1.Rows[0]["CompanyOtherThanCompany"] = optCompanies.Checked;
                    tblChallan1.Rows[0]["ChequeDrownOn"] = txtBankName.Text;
                    tblChallan1.Rows[0]["ChequeDate"] = dtpChequeDate.Text;
                    tblChallan1.Rows[0]["PrintingDate"] = dtpChallanPrintDate.Text;
                    tblChallan1.AcceptChanges();
                    // Works on a copy so dsChallanPrint keeps its full ChallanDetails table for
                    // later prints. The filtered table then takes the removed table's name and
                    // place, so the report sees only the selected challan.
                    dschallan = dsChallanPrint.Copy();
                    dschallan.Tables.Remove("ChallanDetails");
                    dschallan.Tables.Add(tblChallan1);
                    // The report gets both table names and a string flag. On failure the print
                    // module may fill strErrorMess; when it stays empty, a generic message is
                    // shown instead.
                    bool blnResult = oChallan.GeneratingForm281Report(dschallan, "BatchHeader", "ChallanDetails", "true", ref strErrorMess);
                    if (!blnResult)
                    {
                        if (strErrorMess != "")
                            MessageBox.Show(strErrorMess, strMessageboxHeading, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Error occoured", strMessageboxHeading, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                    }
                }
                catch (Exception currException)
                {
                    MessageBox.Show(currException.Message, strMessageboxHeading, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    // Forces a garbage collection after every print attempt, whether or not it
                    // succeeded.
                    GC.Collect();
                    Cursor = Cursors.Default;
                    btnChallanPrint.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sends deductor details from the first BatchHeader row, plus the chosen options, to the
        /// external e-payment program, then blocks until that program exits.
        /// </summary>
        private void btnePayment_Click(object sender, EventArgs e)
        {
            try
            {
                // The network check runs before the button is disabled. Its early return still
                // passes through the finally block, which only re-enables and resets what is
                // already in that state.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    MessageBox.Show("Internet connection not found", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                btnePayment.Enabled = false;
                Cursor = Cursors.WaitCursor;
                if (File.Exists(strePaymentApplication))
                {
                    string strCompanyType;
                    string strTaxAccountNo, strName, strAddress1, strAddress2, strAddress3, strAddress4, strAddress5;
                    string strState, strPinCode, strEMailID, strMobileNo, strChequeIssueDrownon, strAYear, strTDSCode;
                    // Every deductor field comes from row 0 of BatchHeader. An empty table throws
                    // here, and the catch shows the message.
                    strTaxAccountNo = dsChallanPrint.Tables["BatchHeader"].Rows[0]["TaxAccountNumber"].ToString();
                    strName = dsChallanPrint.Tables["BatchHeader"].Rows[0]["NameofEmployer"].ToString();
                    strAddress1 = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorAddress1"].ToString();
                    strAddress2 = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorAddress2"].ToString();
                    strAddress3 = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorAddress3"].ToString();
                    strAddress4 = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorAddress4"].ToString();
                    strAddress5 = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorAddress5"].ToString();
                    strState = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorState"].ToString();
                    strPinCode = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorPIN"].ToString();
                    strEMailID = dsChallanPrint.Tables["BatchHeader"].Rows[0]["DeductorEmailID"].ToString();
                    strMobileNo = dsChallanPrint.Tables["BatchHeader"].Rows[0]["Mobilenumber"].ToString();
                    // Only the companies option picks the first code; any other state, including
                    // neither option checked, gives the second code.
                    if (optCompanies.Checked) { strCompanyType = "0020"; } else { strCompanyType = "0021"; }
                    // Builds the year span from fixed positions in the combo text. For text
                    // beginning 2017-18, 2017 + 1 gives 2018, and characters 2 and 3 ("17") + 2
                    // give 19, so strAYear becomes 2018-19. Text that is too short or not numeric
                    // at those positions throws.
                    strAYear = (int.Parse(cmbFY1.Text.Substring(0, 4)) + 1) + "-" + (int.Parse(cmbFY1.Text.Substring(2, 2)) + 2);
                    strTDSCode = cmbTDSCode.Text;
                    strChequeIssueDrownon = txtBankName.Text;

                    // The using block disposes the Process object once the external program has
                    // exited.
                    using (Process p = new Process())
                    {
                        p.StartInfo.FileName = strePaymentApplication;
                        // Fields are joined with '~' in a fixed order: company type, TDS code,
                        // year, TAN, name, five address lines, state, PIN, bank, e-mail and
                        // mobile. Changing the order or the count changes what the external
                        // program receives.
                        p.StartInfo.Arguments = strCompanyType + "~"
                                                             + strTDSCode + "~"
                                                             + strAYear + "~"
                                                             + strTaxAccountNo + "~"
                                                             + strName + "~"
                                                             + strAddress1 + "~"
                                                             + strAddress2 + "~"
                                                             + strAddress3 + "~"
                                                             + strAddress4 + "~"
                                                             + strAddress5 + "~"
                                                             + strState + "~"
                                                             + strPinCode + "~"
                                                             + strChequeIssueDrownon + "~"
                                                             + strEMailID + "~"
                                                             + strMobileNo;
                        p.Start();
                        // WaitForExit runs on the UI thread, so the form stops responding until
                        // the external program closes, and the button stays disabled for that
                        // whole time.
                        p.WaitForExit();
                    }

                }
                else
                {
                    MessageBox.Show("ePayment application not found", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception currException)
            {
                MessageBox.Show(currException.Message, strMessageboxHeading, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                btnePayment.Enabled = true;
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills the HTML template at strTempCSIFile with the TAN and the financial-year date
        /// range, saves it as CsiDownload.htm in the startup folder and loads it in the browser
        /// control wb. wb_DocumentCompleted then clicks the page's download element.
        /// </summary>
        public void CsiFile(string TANDeductorVal, string StrFinYear)
        {
            try
            {
                // Removing the handler before adding it keeps exactly one subscription, so
                // repeated calls don't make it run several times per page load.
                wb.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
                wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
                string CSIhtmlFile, strDownlodDate;
                // The range ends on 30 June after the year closes, or on today if that day is
                // still ahead. For StrFinYear 201718, characters 0-1 and 4-5 give 20180630, which
                // is compared as a yyyyMMdd number with today's date.
                if (int.Parse(StrFinYear.Substring(0, 2) + StrFinYear.Substring(4, 2) + "0630") > int.Parse(System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00")))
                {
                    // Both branches produce dd/MM/yyyy, so the fixed-position Substring calls
                    // below can split out day, month and year.
                    strDownlodDate = System.DateTime.Now.Day.ToString("00") + "/" + System.DateTime.Now.Month.ToString("00") + "/" + System.DateTime.Now.Year;
                }
                else
                {
                    strDownlodDate = "30/06/" + StrFinYear.Substring(0, 2) + StrFinYear.Substring(4, 2);
                }

                System.IO.StreamReader sr = new System.IO.StreamReader(strTempCSIFile);
                CSIhtmlFile = sr.ReadToEnd();
                string path = System.Windows.Forms.Application.StartupPath + "\\CsiDownload.htm";
                System.IO.StreamWriter sw = new System.IO.StreamWriter(path);

                // Each Replace changes every occurrence of its placeholder. The T_ and H_ sets get
                // identical dates: 1 April of the first year through the end date chosen above.
                CSIhtmlFile = CSIhtmlFile.Replace("TAN_OF_DEDUCTOR", TANDeductorVal);
                CSIhtmlFile = CSIhtmlFile.Replace("T_FROM_DT_DD", "01");
                CSIhtmlFile = CSIhtmlFile.Replace("T_FROM_DT_MM", "04");
                CSIhtmlFile = CSIhtmlFile.Replace("T_FROM_DT_YY", StrFinYear.Substring(0, 4));
                CSIhtmlFile = CSIhtmlFile.Replace("T_TO_DT_DD", strDownlodDate.Substring(0, 2));
                CSIhtmlFile = CSIhtmlFile.Replace("T_TO_DT_MM", strDownlodDate.Substring(3, 2));
                CSIhtmlFile = CSIhtmlFile.Replace("T_TO_DT_YY", strDownlodDate.Substring(6, 4));
                CSIhtmlFile = CSIhtmlFile.Replace("H_FROM_DT_DD", "01");
                CSIhtmlFile = CSIhtmlFile.Replace("H_FROM_DT_MM", "04");
                CSIhtmlFile = CSIhtmlFile.Replace("H_FROM_DT_YY", StrFinYear.Substring(0, 4));
                CSIhtmlFile = CSIhtmlFile.Replace("H_TO_DT_DD", strDownlodDate.Substring(0, 2));
                CSIhtmlFile = CSIhtmlFile.Replace("H_TO_DT_MM", strDownlodDate.Substring(3, 2));
                CSIhtmlFile = CSIhtmlFile.Replace("H_TO_DT_YY", strDownlodDate.Substring(6, 4));


                // The writer is closed before Navigate, which flushes the page to disk so the
                // browser loads the full text.
                sw.Write(CSIhtmlFile);
                sr.Close();
                sw.Close();
                wb.Navigate(Application.StartupPath + "\\CsiDownload.htm");
                // DoEvents lets the browser handle the navigation; the download itself continues
                // in wb_DocumentCompleted.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception currException)
            {
                MessageBox.Show(currException.Message, strMessageboxHeading, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs after each page load in wb and triggers the page's download control by its id. If
        /// that element is missing, GetElementById returns null, and the resulting exception is
        /// reported as a failed CSI download.
        /// </summary>
        void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                wb.Document.GetElementById("DOWLOADFILE").Focus();
                wb.Document.GetElementById("DOWLOADFILE").InvokeMember("click");
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to download CSI file.", strMessageboxHeading, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Checks demo mode, network, TAN and financial year in that order. It then deletes any CSI
        /// file already at today's path and runs the external Captcha helper with the TAN and date
        /// range, waiting for it to finish.
        /// </summary>
        private void btnDownloadCSI_Click(object sender, EventArgs e)
        {
            try
            {
                // Demo mode and a missing network both exit without a message; the network case
                // also clears the CSI path box.
                if (Program.blnIsDemoVersion)
                {
                    return;
                }
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    txtCSIFile.Text = "";
                    return;
                }
                // An empty strTAN stops here with a request to create the eTds file again.
                if (strTAN == "")
                {
                    MessageBox.Show("Create eTds once again to proceed.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (cmbFY.Text == "")
                {
                    MessageBox.Show("Select Financial Year", strMessageboxHeading, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    return;
                }
                btnDownloadCSI.Enabled = false;
                Cursor = Cursors.WaitCursor;

                DateTime dCreateDate = System.DateTime.Now;
                // Today's file name is the TAN followed by the date as six ddMMyy digits with a
                // .csi extension, inside strFolderName. A file already at that path is deleted.
                string strNewCSIFilePath = System.IO.Path.Combine(strFolderName, strTAN + string.Format("{0:ddMMyy}", dCreateDate.Date)) + ".csi";
                if (System.IO.File.Exists(strNewCSIFilePath))
                {
                    File.Delete(strNewCSIFilePath);
                }
                // Removing the hyphen turns text such as 2017-18 into 201718, so the same fixed
                // positions used in CsiFile and DownloadCSI apply.
                string strFY = cmbFY.Text.ToString().Replace("-", "");
                string strDowloadDate;
                // Same end-date rule as CsiFile: 30 June after the year closes, or today while
                // that day is still ahead.
                if (int.Parse(strFY.Substring(0, 2) + strFY.Substring(4, 2) + "0630") > int.Parse(System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00")))
                {
                    strDowloadDate = System.DateTime.Now.Day.ToString("00") + "/" + System.DateTime.Now.Month.ToString("00") + "/" + System.DateTime.Now.Year;
                }
                else
                {
                    strDowloadDate = "30/06/" + strFY.Substring(0, 2) + strFY.Substring(4, 2);
                }
                string strTANNo = strTAN;
                string strFromDateDD = "01";
                string strFromDateMM = "04";
                string strFromDateYY = strFY.Substring(0, 4);
                string strToDateDD = strDowloadDate.Substring(0, 2);
                string strToDateMM = strDowloadDate.Substring(3, 2);
                string strToDateYY = strDowloadDate.Substring(6, 4);
                if (File.Exists(strDemoTextFilePath + "\\Captcha.exe"))
                {
                    // Close is disabled while the helper runs. WaitForExit blocks this handler,
                    // and the UI thread with it, until the helper exits.
                    btnClose.Enabled = false;
                    System.Diagnostics.Process oProcess = new System.Diagnostics.Process();
                    oProcess.StartInfo.FileName = strDemoTextFilePath + "\\Captcha.exe ";
                    // Arguments are the TAN, the from day, month and year, the to day, month and
                    // year, and the product name, joined by '~'. These are the same date parts
                    // CsiFile writes into its template.
                    oProcess.StartInfo.Arguments = strTANNo.ToString() + "~" + strFromDateDD.ToString() + "~" + strFromDateMM.ToString()
                                                             + "~" + strFromDateYY.ToString() + "~" + strToDateDD.ToString() + "~" + strToDateMM.ToString()
                                                             + "~" + strToDateYY.ToString() + "~" + strProductName.ToString();
                    oProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    oProcess.Start();
                    oProcess.WaitForExit();
                    oProcess.Dispose();
                    btnClose.Enabled = true;
                }
                else
                {
                    // A missing helper is reported as information rather than an error, and
                    // nothing is downloaded.
                    MessageBox.Show("Captcha file is not found in this machine.", strMessageboxHeading, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception currException)
            {
                MessageBox.Show(currException.Message, strMessageboxHeading, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                btnDownloadCSI.Enabled = true;
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Each label and picture pair below calls the same Program helper, so clicking either part
        /// of a link opens the same target.
        /// </summary>
        private void lblTeamViewer_Click(object sender, EventArgs e)
        {
            Program.CallApplication(Program.strTeamViewer);
        }

        private void pcTeamViewer_Click(object sender, EventArgs e)
        {
            Program.CallApplication(Program.strTeamViewer);
        }
        private void pbShowMyPC_Click(object sender, EventArgs e)
        {
            Program.CallApplication(Program.strShowMyPC);
        }

        private void lblShowMyPC_Click(object sender, EventArgs e)
        {
            Program.CallApplication(Program.strShowMyPC);
        }

        private void lblBottomEmail_Click(object sender, EventArgs e)
        {
            Program.OpenOutLook();
        }

        private void pbBottomEmail_Click(object sender, EventArgs e)
        {
            Program.OpenOutLook();
        }

        /// <summary>
        /// Process.Start on the stored link hands it to the system's default handler.
        /// </summary>
        private void lblOltas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(strOltasChallanLink);
        }
        /// <summary>
        /// Asks whether a PDF reader is installed before opening the file through its file
        /// association. Answering No offers to open the reader vendor's site instead, and nothing
        /// else is opened.
        /// </summary>
        private void OpenReleaseNote(string strReleaseNote)
        {
            if (File.Exists(strReleaseNote))
            {
                if (DialogResult.Yes == MessageBox.Show("This file requires Adobe Reader. Do you have the required application on your machine?",
                   strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    System.Diagnostics.Process.Start(strReleaseNote);
                }
                else
                {
                    if (DialogResult.Yes == MessageBox.Show("Do you want to download Adobe Reader?", strMessageboxHeading,
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        System.Diagnostics.Process.Start("http://www.adobe.com");
                    }
                }

            }
            else
            {
                MessageBox.Show("Release Notes missing", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void lnkeTdsReleasenote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenReleaseNote(streTdsReleasenote);
        }

        private void lnkCorrectionReleaseNote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenReleaseNote(strCorrectionReleasenote);
        }


        private void pbWeb_Click(object sender, EventArgs e)
        {
            Program.OpenWebLink();
        }

        private void lblWeb_Click(object sender, EventArgs e)
        {
            Program.OpenWebLink();
        }

        /// <summary>
        /// Shows only pages whose local path contains the application folder; both sides are
        /// upper-cased, so letter case doesn't matter. Any other address opens in the default
        /// external handler, and the control's own navigation is cancelled. The seven handlers
        /// below apply this same rule to their own browsers.
        /// </summary>
        private void wbIncomeCalc_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbTDSCalc_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbTDSRateChart_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbTCSRateChart_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbFilingDates_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbFilingFees_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbUsefulLinks_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        private void wbSupports_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!(e.Url.LocalPath.ToString().ToUpper().Contains(strApplicationPath.ToUpper())))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Requests the challan file directly from the web service with a query built from the TAN
        /// and date range, and saves it to strCSIDownloadFilePath. blnPass is set only when the
        /// saved file has content.
        /// </summary>
        private void DownloadCSI(string TANDeductorVal, string StrFinYear, string strCSIDownloadFilePath, out bool blnPass)
        {
            blnPass = false;
            string strHTMLURL1, strDownlodDate;
            long timeleft = 0;
            // Same end-date rule as CsiFile, giving dd/MM/yyyy for the query's TO fields.
            if (int.Parse(StrFinYear.Substring(0, 2) + StrFinYear.Substring(4, 2) + "0630") > int.Parse(System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00")))
            {
                strDownlodDate = System.DateTime.Now.Day.ToString("00") + "/" + System.DateTime.Now.Month.ToString("00") + "/" + System.DateTime.Now.Year;
            }
            else
            {
                strDownlodDate = "30/06/" + StrFinYear.Substring(0, 2) + StrFinYear.Substring(4, 2);
            }
            // The fifteen parts alternate query keys and values, and string.Concat joins them with
            // no separator. The TAN value is taken from the form's strTAN field.
            string[] DownloadURL = new string[15] {"https://tin.tin.nsdl.com/oltas/servlet/TanSearch/?appUser=T&TAN_NO=",strTAN, "&TAN_FROM_DT_DD=","01", "&TAN_FROM_DT_MM=" ,
                                                    "04", "&TAN_FROM_DT_YY=" ,StrFinYear.Substring(0, 4), "&TAN_TO_DT_DD=",strDownlodDate.Substring(0, 2),
                                            "&TAN_TO_DT_MM=",strDownlodDate.Substring(3, 2),"&TAN_TO_DT_YY=",strDownlodDate.Substring(6, 4), "&submit=Download Challan file" };


            strHTMLURL1 = string.Concat(DownloadURL);


            // Without a network, the path box is cleared and blnPass stays false.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                txtCSIFile.Text = "";
            }
            else
            {
                System.Net.WebClient wClient = new System.Net.WebClient();

                // DownloadFile is synchronous, and the saved file replaces any file already at the
                // path. Network or server errors are not caught here, so they reach the caller as
                // exceptions.
                wClient.DownloadFile(new Uri(strHTMLURL1), ("" + strCSIDownloadFilePath + ""));
                wClient.Dispose();
                long i = 0;
                long j = 0;
                // A non-empty file breaks out at once. With an empty file, each pass sets j to 2,
                // which is still within the loop limit, and adds one to timeleft. Once timeleft
                // reaches 60000, the method returns with blnPass false.
                while (j <= 2)
                {

                    if (new System.IO.FileInfo("" + strCSIDownloadFilePath + "").Length > 0)
                    {
                        break;
                    }
                    else
                    {
                        if (timeleft < 60000)
                        {
                            i = i + 1;
                            j = 0;
                            j = j + 1;
                            j = j + 1;
                        }
                        else
                        {
                            return;
                        }
                        timeleft = timeleft + 1;
                    }
                }

                // On success, the path is shown, kept in strCSIFilePath for later steps and
                // appended as a new line to the last-selection record that chkFastForward reads.
                txtCSIFile.Text = strCSIDownloadFilePath;
                strCSIFilePath = strCSIDownloadFilePath;
                blnPass = true;
                if (System.IO.File.Exists(strLastFilePath))
                {
                    // Writes the whole strLastFile text, now ending with the new path, starting at
                    // the beginning of the existing record file.
                    using (FileStream oFs = new FileStream(strLastFilePath, FileMode.Open))
                    {
                        using (StreamWriter oSw = new StreamWriter(oFs))
                        {
                            strLastFile = strLastFile + Environment.NewLine + strCSIFilePath;
                            oSw.WriteLine(strLastFile);
                            oSw.Flush();
                            oSw.Close();
                        }
                        oFs.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Opens Program's customer login address through the default handler.
        /// </summary>
        private void lnkCustLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
            System.Diagnostics.Process.Start(Program.strCustomerLoginLink);
            }

        /// <summary>
        /// Prepares a demo run. It loads the form's current-selection fields from the demo values,
        /// derives the output file names, clears earlier output for that form and quarter, copies
        /// in the demo text and CSI files, and enables the CSI controls.
        /// </summary>
        private void CreateDemoFile()
        {
            strSelectedFormNo = strDemoFormNo;
            strSelectedYear = strDemoFinYear;
            strCompanyName = strDemoCompanyName;
            strTAN = strDemoCompanyTAN;
            strSelectedQuarter = strDemoCompanyQuarter;
            strControlSheetName = strDemoControlSheetName;
            string strPrefix = "Form";
            // Form numbers of four or more characters use the shorter Frm prefix. The names below
            // drop the last character of the form number and add the quarter, so form 26Q with
            // quarter Q3 gives Form26Q3.txt.
            if (strDemoFormNo.Length >= 4)
                strPrefix = "Frm";
            // The folder is the application path, then the company name joined to the year without
            // its hyphen, then the form number.
            strFolderName = System.IO.Path.Combine(strApplicationPath, strCompanyName + strSelectedYear.Replace("-", ""), strSelectedFormNo);
            strFinalcontrolSheet = strPrefix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + "_ControlSheet.xls";
            strFileName = strPrefix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + ".txt";
            strForm27AFile = "27A_" + strTAN + "_" + strSelectedFormNo + "_" + strSelectedQuarter + "_" + strSelectedYear.Replace("-", "") + ".pdf";
            strErrorFile = strPrefix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + "err.html";
            strResponseFile = strPrefix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + ".html";

            if (Directory.Exists(strFolderName))
            {
                // Deletes every file whose name starts with the same base name, which includes
                // strFileName. That lets the File.Copy below, which does not overwrite, find no
                // existing target.
                List<string> lstFiles = Directory.GetFiles(strFolderName, strPrefix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + "*").ToList();
                foreach (var oFile in lstFiles)
                {
                    File.Delete(oFile.ToString());
                }
                if (File.Exists(Path.Combine(strFolderName, strForm27AFile)))
                {
                    File.Delete(Path.Combine(strFolderName, strForm27AFile));
                }
            }
            if (!Directory.Exists(strFolderName))
            {
                Directory.CreateDirectory(strFolderName);
            }
            File.Copy(System.IO.Path.Combine(strDemoTextFilePath, strDemoSysFileName), Path.Combine(strFolderName, strFileName));
            MessageBox.Show("File successfully created", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // This copy overwrites any existing file. Its name is the demo TAN alone, unlike the
            // dated name btnDownloadCSI builds.
            File.Copy(strDemoCSIFile, Path.Combine(strFolderName, strDemoCompanyTAN + ".csi"), true);
            grpDesc.Enabled = true;
            lblSelectCSI.Enabled = true;
            btnDownloadCSI.Enabled = true;

            // The copied CSI path goes into the text box, and browsing for another file is
            // disabled.
            txtCSIFile.Text = Path.Combine(strFolderName, strDemoCompanyTAN + ".csi");
            btnBrowseCSI.Enabled = false;
            blnIsCSIMandatory = true;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed download address through the default handler.
            System.Diagnostics.Process.Start("http://www.vendor.example/Resources/jre6.zip");
        }

        /// <summary>
        /// Clears the year, form and quarter selections. When fast-forward is on, it refills them,
        /// and the Excel and CSI paths, from the last-selection record, which holds one value per
        /// line.
        /// </summary>
        private void chkFastForward_CheckedChanged(object sender, EventArgs e)
        {
            Program.blnFastForward = chkFastForward.Checked;
            cmbFY.SelectedIndex = -1;
            cmbFormNo.SelectedIndex = -1;
            cmbQuarter.SelectedIndex = -1;
            if (Program.blnFastForward)
            {
                string[] strArrLastFile = new string[5];
                string strPath = "";

                if (File.Exists(strLastFilePath))
                {
                    // FileShare.ReadWrite lets the record be read even while another stream has it
                    // open for writing.
                    using (FileStream oFs = new FileStream(strLastFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader oSr = new StreamReader(oFs))
                        {
                            strPath = oSr.ReadToEnd();
                            oSr.Close();
                        }
                    }

                    if (strPath != "")
                    {
                        // Splitting on '\n' and trimming '\r' handles both LF and CRLF endings.
                        // The record needs at least five lines, or indexing [3] or [4] throws.
                        strArrLastFile = strPath.Split('\n');

                        // IndexOf returns -1 for text that is not among the items, which leaves
                        // that combo box with no selection.
                        cmbFY.SelectedIndex = cmbFY.Items.IndexOf(strArrLastFile[0].TrimEnd('\r'));
                        cmbFormNo.SelectedIndex = cmbFormNo.Items.IndexOf(strArrLastFile[1].TrimEnd('\r'));
                        cmbQuarter.SelectedIndex = cmbQuarter.Items.IndexOf(strArrLastFile[2].TrimEnd('\r'));
                        if (strArrLastFile[3] != "" && strArrLastFile[3] != "")
                        {
                            txtExcelFilePath.Text = strArrLastFile[3].TrimEnd('\r');

                        }
                        if (strArrLastFile[4] != "" && strArrLastFile[4] != "")
                        {
                            txtCSIFile.Text = strArrLastFile[4].TrimEnd('\r');
                        }
                    }
                }

            }
            else
            {
                // Selects a blank item if the list has one; otherwise IndexOf gives -1 and the
                // selection stays cleared.
                cmbFY.SelectedIndex = cmbFY.Items.IndexOf("");
                cmbFormNo.SelectedIndex = cmbFormNo.Items.IndexOf("");
                cmbQuarter.SelectedIndex = cmbQuarter.Items.IndexOf("");
                txtExcelFilePath.Text = "";
                txtCSIFile.Text = "";
            }
        }

        /// <summary>
        /// Runs the external program at strReadFVUConsolPath and waits for it, but only when the
        /// read option is checked; otherwise the click does nothing.
        /// </summary>
        private void btnReadJustification_Click_1(object sender, EventArgs e)
        {
            if (optReadJusti.Checked)
            {
                if (System.IO.File.Exists(strReadFVUConsolPath))
                {
                    using (Process p = new Process())
                    {
                        p.StartInfo.FileName = strReadFVUConsolPath;
                        p.Start();
                        p.WaitForExit();
                    }
                }
                else
                {
                    MessageBox.Show("Excel sheet you are requesting not found!", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        private void wbFilingDates_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void btn15GH_Click(object sender, EventArgs e)
        {
            // The second path is rooted, so Path.Combine returns it as is, and the program is
            // looked for at that fixed location. The demo flag is passed as the text True or
            // False, and nothing happens when the program is absent.
            if (System.IO.File.Exists(Path.Combine(strApplicationPath, "C:\\ITRWizard1718\\ITRWizard.exe")))
            {
                System.Diagnostics.Process.Start(Path.Combine(strApplicationPath, "C:\\ITRWizard1718\\ITRWizard.exe"), Program.blnIsDemoVersion.ToString());
            }
        }

        /// <summary>
        /// Overwrites txtCheckNewFeatures.txt in the application folder with the trimmed version
        /// string when checked, or with a blank line when cleared.
        /// </summary>
        private void chkNewFeatures_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNewFeatures.Checked)
            {
                using (StreamWriter sw = new StreamWriter(strApplicationPath + "\\txtCheckNewFeatures.txt"))
                {
                    sw.WriteLine(Program.strApplicationVersion.Trim());
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {

                using (StreamWriter sw1 = new StreamWriter(strApplicationPath + "\\txtCheckNewFeatures.txt"))
                {

                    sw1.WriteLine("");
                    sw1.Close();
                    sw1.Dispose();
                }
            }
        }

        private void btnFeatureClose_Click(object sender, EventArgs e)
        {
            // Only hides the panel; the choice saved in txtCheckNewFeatures.txt is left as it is.
            grpNewFeatures.Visible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

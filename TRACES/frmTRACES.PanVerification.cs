/*
 * Verifies the PAN entries listed in dtGridPanVerify, one row at a time. For each row it fills the
 * form in the embedded webBrowser1 page, clicks its submit button and copies the returned name and
 * status back into the grid. Rows are checked singly from a grid button or in bulk, and in bulk a
 * PAN seen earlier in the same run reuses the earlier result. When AppName is "DNF" or "DNF1",
 * active results go to a semicolon-separated text file named after strTAN, a MSG_ file records
 * success or failure, and UpdateExcelFile writes a summary sheet into the workbook at ExcelFileNm;
 * otherwise active results are inserted into the database chosen by strOpConn. The file also
 * exports grids to a tab-separated file and handles closing of the form.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        #region Database Function 
        /// <summary>
        /// With blnBulk true, every row from iRow (default 0) up to the second-to-last grid row is
        /// checked; with false, only row iRow is checked. Column 3 supplies the PAN and column 2
        /// the value typed into frmType1, and the results land in column 5 (name) and column 6
        /// (status).
        /// </summary>
        public void PanVerification(bool blnBulk, int iRow = 0)
        {
            // DBstr[0] is the part of strOpConn before the first '~'. It is compared to "ACCESS"
            // to pick which connection to close, and it is passed to the insert call.
            string[] DBstr = strOpConn.Split('~');
            // Rstr collects the result lines for the DNF text file across the whole loop and is
            // written only once, either after the loop or in the catch block.
            string Rstr = "";

            int intLastRow = 0;
            string Filename="";
            if (AppName == "DNF" || AppName == "DNF1")
            {
                Filename = strTAN.ToString() + "_PanVerification.txt";
                // The header line is written only when the file does not exist yet, so repeated
                // runs append their data under one header.
                if (!File.Exists(Application.StartupPath + "/" + Filename))
                {
                    Rstr = "Date;PAN;Name;Status;" + "\r\n";
                    // The text is encoded with code page 1254 and written as raw bytes; every file
                    // this class writes uses the same encoding.
                    Encoding enc1254 = Encoding.GetEncoding(1254);
                    byte[] result = enc1254.GetBytes(Rstr);

                    string pf = Application.StartupPath + "/" + Filename;

                    FileStream fileStr = new FileStream(pf, FileMode.Create, FileAccess.Write);
                    BinaryWriter binaryFile = new BinaryWriter(fileStr);
                    binaryFile.Write(result, 0, result.Length);
                    binaryFile.Flush();
                    binaryFile.Close();
                    fileStr.Close();
                    fileStr.Dispose();
                    Rstr = "";
                }
            }

            if (blnBulk)
            {
                // Rows.Count - 2 stops before the grid's last row, so with 5 rows the loop covers
                // indices 0 to 3. ToCsV and UpdateExcelFile skip the same last row.
                intLastRow = dtGridPanVerify.Rows.Count - 2;
                lblCurrRow.Visible = true;
            }
            else
            {
                // Single mode runs the loop exactly once, for row iRow.
                intLastRow = iRow;
                lblCurrRow.Visible = false;
            }
            try
            {
                // These caches are keyed by the PAN text and hold the name and status already
                // fetched in this call. They are filled only in bulk mode, so a single-row check
                // never reuses a result.
                Hashtable htName = new Hashtable();
                Hashtable htStatus = new Hashtable();
                for (int j = iRow; j <= intLastRow; j++)
                {
                    // A repeated PAN copies the cached name and status, then overwrites the status
                    // with "Already Verified" so that the check below skips the web request.
                    // Because repeats are skipped, the Add calls further down never meet a
                    // duplicate key.
                    if (htName.Contains(dtGridPanVerify.Rows[j].Cells[3].Value.ToString()))
                    {
                        dtGridPanVerify[5, j].Value = htName[dtGridPanVerify[3, j].Value.ToString()];
                        dtGridPanVerify[6, j].Value = htStatus[dtGridPanVerify[3, j].Value.ToString()];
                        dtGridPanVerify.Rows[j].Cells[6].Value = "Already Verified";
                    }
                    // A row whose status cell reads "Already Verified", whether set by the cache
                    // above or by an earlier run, is not sent to the site.
                    if (dtGridPanVerify.Rows[j].Cells[6].Value.ToString() != "Already Verified")
                    {
                        dtGridPanVerify.Rows[j].Selected = true;
                        // The PAN and form type fields are cleared and pending UI messages are
                        // processed before the new values are filled in and the clickGo1 button is
                        // clicked.
                        webBrowser1.Document.GetElementById("pannumber").SetAttribute("value", "");
                        webBrowser1.Document.GetElementById("frmType1").SetAttribute("value", "");
                        Application.DoEvents();
                        webBrowser1.Document.GetElementById("pannumber").SetAttribute("value", dtGridPanVerify.Rows[j].Cells[3].Value.ToString());
                        webBrowser1.Document.GetElementById("frmType1").SetAttribute("value", dtGridPanVerify.Rows[j].Cells[2].Value.ToString());
                        webBrowser1.Document.GetElementById("clickGo1").InvokeMember("click");
                        Application.DoEvents();
                        // After Wait(3), the result is read only if the browser's status text is
                        // "Done". Otherwise the row stays selected, nothing is recorded or cached,
                        // and the loop moves on.
                        Wait(3);
                        if (webBrowser1.StatusText == "Done")
                        {
                            if (blnBulk)
                            {
                                lblCurrRow.Text = "Current row : " + (j + 1);
                            }
                            // Any non-null text in the "message" element is stored as the row's
                            // status and the name column is left untouched. Only when that text is
                            // null are the status and name elements read.
                            if (webBrowser1.Document.GetElementById("message").OuterText != null)
                            {
                                dtGridPanVerify[6, j].Value = webBrowser1.Document.GetElementById("message").OuterText;
                            }
                            else
                            {
                                dtGridPanVerify[6, j].Value = webBrowser1.Document.GetElementById("status").OuterText;
                                dtGridPanVerify[5, j].Value = webBrowser1.Document.GetElementById("name").OuterText;
                                lblCurrRow.Text = "Current row : " + (j + 1);
                                string strPANLine = "";

                                // Only a status equal to "ACTIVE", after trimming and ignoring
                                // case, is saved; any other status stays in the grid only.
                                if (dtGridPanVerify[6, j].Value.ToString().ToUpper().Trim() == "ACTIVE")
                                {
                                    if (AppName == "DNF" || AppName == "DNF1")
                                    {
                                        strPANLine = Convert.ToString(dtGridPanVerify.Rows[j].Cells[3].Value) + ";" + Convert.ToString(dtGridPanVerify.Rows[j].Cells[5].Value) + ";" + Convert.ToString(dtGridPanVerify.Rows[j].Cells[6].Value) + ";";
                                        // Each line is date;PAN;name;status; followed by CRLF,
                                        // matching the header written above. The date is
                                        // DateTime.Now.Date in its current-culture string form.
                                        Rstr = Rstr + DateTime.Now.Date + ";" + strPANLine + "\r\n";
                                    }
                                    if (AppName != "DNF" && AppName != "DNF1")
                                    {
                                        // Outside DNF mode, the PAN, the fetched name and the
                                        // status are saved at once through
                                        // procInsertInToPANVerifyTable, with DBstr[0] as its first
                                        // argument.
                                        c.procInsertInToPANVerifyTable(DBstr[0], dtGridPanVerify.Rows[j].Cells[3].Value.ToString(), dtGridPanVerify.Rows[j].Cells[5].Value.ToString(), dtGridPanVerify.Rows[j].Cells[6].Value.ToString());
                                    }
                                }
                            }
                            if (blnBulk)
                            {
                                // In bulk mode every completed row is cached, including rows whose
                                // outcome came from the message element.
                                htName.Add(dtGridPanVerify[3, j].Value.ToString(), dtGridPanVerify[5, j].Value.ToString());
                                htStatus.Add(dtGridPanVerify[3, j].Value.ToString(), dtGridPanVerify[6, j].Value.ToString());
                                // Scrolls the grid so the row just processed sits at the top.
                                dtGridPanVerify.FirstDisplayedScrollingRowIndex = j;
                            }
                            dtGridPanVerify.Rows[j].Selected = false;
                        }
                    }
                }
                // The connection is closed once, after the loop: ConAccess when DBstr[0] is
                // "ACCESS", otherwise conSQL.
                if (AppName != "DNF" && AppName != "DNF1")
                {
                    if (DBstr[0] == "ACCESS")
                    {
                        c.ConAccess.Close();
                    }
                    else
                    {
                        c.conSQL.Close();
                    }
                }
                btnExportExcel.Enabled = true;
                if (AppName == "DNF" || AppName == "DNF1")
                {
                    Encoding enc1254 = Encoding.GetEncoding(1254);
                    byte[] result = enc1254.GetBytes(Rstr);

                    string pf = Application.StartupPath + "/" + Filename;
                    // The collected lines are appended to the file created at the start; if that
                    // file no longer exists, they are not written.
                    if (File.Exists(pf))
                    {
                        FileStream fileStr = new FileStream(pf, FileMode.Append, FileAccess.Write);
                        BinaryWriter binaryFile = new BinaryWriter(fileStr);
                        binaryFile.Write(result, 0, result.Length);
                        binaryFile.Flush();
                        binaryFile.Close();
                        fileStr.Close();
                        fileStr.Dispose();
                    }

                    // The MSG_ file is recreated on each run and holds a single status line: "1 -
                    // Successful" here, or "2 - " followed by the exception message in the catch
                    // block.
                    Rstr = "1 - Successful";
                    byte[] result1 = enc1254.GetBytes(Rstr);

                    pf = Application.StartupPath + "/" + "MSG_" + Filename;

                    FileStream fileStr1 = new FileStream(pf, FileMode.Create, FileAccess.Write);
                    BinaryWriter binaryFile1 = new BinaryWriter(fileStr1);
                    binaryFile1.Write(result1, 0, result1.Length);
                    binaryFile1.Flush();
                    binaryFile1.Close();
                    fileStr1.Close();
                    fileStr1.Dispose();
                    Rstr = "";

                    // This runs after the text files are written. UpdateExcelFile catches its own
                    // errors, so a failure there still reaches the completion message.
                    UpdateExcelFile();

                    // A new TopMost form serves as the owner so that the message box shows above
                    // other windows.
                    Form ff = new Form();
                    ff.TopMost = true;
                    MessageBox.Show(ff, "Verification Complete ", "Traces");
                }

            }
            catch (Exception ex)
            {
                // Any exception from the loop or the output steps lands here and shows the same
                // connection message, whatever its cause.
                MessageBox.Show("Internet Connection failed!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (AppName != "DNF" && AppName != "DNF1")
                {
                    if (DBstr[0] == "ACCESS")
                    {
                        c.ConAccess.Close();
                    }
                    else
                    {
                        c.conSQL.Close();
                    }
                }
                if (AppName == "DNF" || AppName == "DNF1")
                {
                    Encoding enc1254 = Encoding.GetEncoding(1254);
                    // Rows finished before the failure are still appended, because Rstr keeps
                    // whatever the loop collected.
                    byte[] result = enc1254.GetBytes(Rstr);

                    string pf = Application.StartupPath + "/" + Filename;

                    if (File.Exists(pf))
                    {
                        FileStream fileStr = new FileStream(pf, FileMode.Append, FileAccess.Write);
                        BinaryWriter binaryFile = new BinaryWriter(fileStr);
                        binaryFile.Write(result, 0, result.Length);
                        binaryFile.Flush();
                        binaryFile.Close();
                        fileStr.Close();
                        fileStr.Dispose();
                    }
                    Rstr = "2 - " + ex.Message;
                    byte[] result1 = enc1254.GetBytes(Rstr);

                    pf = Application.StartupPath + "/" + "MSG_" + Filename;

                    FileStream fileStr1 = new FileStream(pf, FileMode.Create, FileAccess.Write);
                    BinaryWriter binaryFile1 = new BinaryWriter(fileStr1);
                    binaryFile1.Write(result1, 0, result1.Length);
                    binaryFile1.Flush();
                    binaryFile1.Close();
                    fileStr1.Close();
                    fileStr1.Dispose();
                    Rstr = "";
                }
            }
        }
        #endregion

        #region PAN Verification 
        private void dtGridPanVerify_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 holds the per-row verify button; clicking it runs a single-row check.
            if (e.ColumnIndex == 4)
            {
                PanVerification(false, e.RowIndex);
            }
        }
        #endregion

        #region tabControl 1
        private void cmdBack16_Click(object sender, EventArgs e)
        {
            // cmdBack16 is read as a tab control; selecting tblPANVerify loads the verification
            // page in webBrowser1.
            if (cmdBack16.SelectedTab.Name == "tblPANVerify")
            {
                // blnStrart limits the navigation to the first time the tab is chosen, so later
                // visits do not reload the page.
                if (!blnStrart)
                {
                    DocComplete = false;
                    webBrowser1.Refresh();
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/panverify.xhtml");
                    Loading();
                    blnStrart = true;
                }
            }
        }
        #endregion

        #region Export EXcel PAN Verified
        /// <summary>
        /// Writes a grid as tab-separated text: a header row of column captions, then one line per
        /// row except the grid's last, with each value followed by a tab. For example, columns
        /// "PAN" and "Name" give the header "PAN\tName\t" plus CRLF. The file PANVerifiedData.xls
        /// in the startup folder is overwritten and then opened with whatever program the shell
        /// associates with it.
        /// </summary>
        private void ToCsV(DataGridView dGV)
        {
            string stOutput = "";
            string sHeaders = "";

            for (int j = 0; j < dGV.Columns.Count; j++)
                sHeaders = sHeaders.ToString() + Convert.ToString(dGV.Columns[j].HeaderText) + "\t";
            stOutput += sHeaders + "\r\n";

            for (int i = 0; i < dGV.RowCount - 1; i++)
            {
                string stLine = "";
                for (int j = 0; j < dGV.Rows[i].Cells.Count; j++)
                    stLine = stLine.ToString() + Convert.ToString(dGV.Rows[i].Cells[j].Value) + "\t";
                stOutput += stLine + "\r\n";
            }

            Encoding enc1254 = Encoding.GetEncoding(1254);
            byte[] output = enc1254.GetBytes(stOutput);
            string pf = Application.StartupPath + "/" + "PANVerifiedData.xls";
            FileStream fs = new FileStream(pf, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(output, 0, output.Length); //write the encoded file
            bw.Flush();
            bw.Close();
            fs.Close();
            fs.Dispose();

            System.Diagnostics.Process.Start(pf);

        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            ToCsV(dtGridPanVerify);
        }

        private void btnLowerRateExport_Click(object sender, EventArgs e)
        {
            ToCsV(dtGridCertificate);
        }

        /// <summary>
        /// Writes the grid results into the "PAN Verification" sheet of the workbook at
        /// ExcelFileNm. Summary captions go in row 1, their counts in row 2, detail captions in row
        /// 4, and one row per grid row from row 5 onward, so three data rows fill rows 5 to 7. Each
        /// written row gets thin inner borders and a medium outline.
        /// </summary>
        private void UpdateExcelFile()
        {

            try
            {
                MyApp = new Excel.Application();

                #region Open Excel
                // The Excel process IDs are recorded after the new Application is created and
                // before the workbook opens. GetExcelProcessId then picks one of those IDs, and
                // KillProcess ends that process after Quit.
                StoreExcelProcess();
                MyApp.Visible = false;
                MyBook = MyApp.Workbooks.Open(ExcelFileNm);
                MySheet = (Excel.Worksheet)MyBook.Sheets["PAN Verification"];
                GetExcelProcessId();
                #endregion
                #region Insert Excel

                int intExcelRow = 1;
                int intAlreadyVerified = 0;
                int intNotInITD = 0;
                int intVerified = 0;
                MySheet.Cells[intExcelRow, "A"] = "Already Verify PAN";
                MySheet.Cells[intExcelRow, "B"] = "PAN not in ITD";
                MySheet.Cells[intExcelRow, "C"] = "Verified";
                MySheet.get_Range("A" + intExcelRow, "C" + intExcelRow).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                MySheet.get_Range("A" + intExcelRow, "C" + intExcelRow).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                intExcelRow = intExcelRow + 3;
                MySheet.Cells[intExcelRow, "A"] = "PAN";
                MySheet.Cells[intExcelRow, "B"] = "PAN Name in deductee";
                MySheet.Cells[intExcelRow, "C"] = "PAN Name in Traces";
                MySheet.Cells[intExcelRow, "D"] = "Status";
                MySheet.get_Range("A" + intExcelRow, "D" + intExcelRow).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                MySheet.get_Range("A" + intExcelRow, "D" + intExcelRow).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                intExcelRow++;
                for (int intRow = 0; intRow <= dtGridPanVerify.Rows.Count - 2; intRow++)
                {
                    // Grid column 3 (PAN), column 1 (deductee name), column 5 (name from the site)
                    // and column 6 (status) map to sheet columns A to D.
                    MySheet.Cells[intExcelRow, "A"] = dtGridPanVerify.Rows[intRow].Cells[3].Value.ToString();
                    MySheet.Cells[intExcelRow, "B"] = dtGridPanVerify.Rows[intRow].Cells[1].Value.ToString();
                    MySheet.Cells[intExcelRow, "C"] = dtGridPanVerify.Rows[intRow].Cells[5].Value.ToString();
                    MySheet.Cells[intExcelRow, "D"] = dtGridPanVerify.Rows[intRow].Cells[6].Value.ToString();
                    // The counts compare exact text. "Already Verified" and "Active" are counted
                    // as such, and any other status, including message text from the site, counts
                    // as PAN not in ITD.
                    if (dtGridPanVerify.Rows[intRow].Cells[6].Value.ToString() == "Already Verified")
                    {
                        intAlreadyVerified++;
                    }
                    if (dtGridPanVerify.Rows[intRow].Cells[6].Value.ToString() == "Active")
                    {
                        intVerified++;
                    }
                    else if (dtGridPanVerify.Rows[intRow].Cells[6].Value.ToString() != "Active" && dtGridPanVerify.Rows[intRow].Cells[6].Value.ToString() != "Already Verified")
                    {
                        intNotInITD++;
                    }
                    else if (dtGridPanVerify.Rows[intRow].Cells[6].Value.ToString() == "Active")
                    {
                        intVerified++;
                    }
                    MySheet.get_Range("A" + intExcelRow, "D" + intExcelRow).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    MySheet.get_Range("A" + intExcelRow, "D" + intExcelRow).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                    intExcelRow++;
                }
                // Columns are fitted once after the detail rows are written and again after the
                // counts are added to row 2.
                MySheet.Columns.AutoFit();
                // ADD Count
                MySheet.Cells[2, "A"] = intAlreadyVerified;
                MySheet.Cells[2, "B"] = intNotInITD;
                MySheet.Cells[2, "C"] = intVerified;
                MySheet.get_Range("A2", "C2").Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                MySheet.get_Range("A2", "C2").Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                MySheet.Columns.AutoFit();
                #endregion
                #region Close Excel
                // The workbook is saved and closed before Excel quits; KillProcess then ends the
                // process whose ID GetExcelProcessId stored.
                MyBook.Save();
                MyBook.Close(true, Type.Missing, Type.Missing);
                MyApp.Workbooks.Close();
                MyApp.Quit();
                KillProcess(strStoreProcessId);
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure shows the exception message and returns without rethrowing, so
                // PanVerification carries on.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ends each running process named Excel whose ID text equals strProcessId; any error is
        /// ignored.
        /// </summary>
        private void KillProcess(string strProcessId)
        {
            try
            {
                Process[] localByName = Process.GetProcessesByName("Excel");
                foreach (Process p in localByName)
                {
                    if (strProcessId == p.Id.ToString())
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets strStoreProcessId to the ID of a running Excel process that is also in ArryExcel.
        /// When several match, the last one enumerated wins; when none match, the field keeps its
        /// previous value. Errors are ignored.
        /// </summary>
        private void GetExcelProcessId()
        {
            // Get Excel Id
            try
            {
                Process[] localByName = Process.GetProcessesByName("Excel");
                foreach (Process p in localByName)
                {
                    if (ArryExcel.Contains(p.Id))
                    {
                        strStoreProcessId = p.Id.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the contents of ArryExcel with the IDs of all currently running Excel
        /// processes. A failure while listing leaves the list empty or partly filled.
        /// </summary>
        private void StoreExcelProcess()
        {
            // Store All Excel Id
            ArryExcel.Clear();
            try
            {
                Process[] localByName = Process.GetProcessesByName("Excel");
                foreach (Process p in localByName)
                {
                    {
                        ArryExcel.Add(p.Id);
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        #endregion

        /// <summary>
        /// Disposes the form while it is closing, then calls Close.
        /// </summary>
        private void frmTRACES_FormClosing(object sender, FormClosingEventArgs e)
        {
            Dispose();
            Close();
        }

        private void tblPANVerify_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the form disposes and closes it, in the same way as closing does.
        /// </summary>
        private void frmTRACES_Leave(object sender, EventArgs e)
        {
            Dispose();
            Close();
        }

        /// <summary>
        /// Once the form has closed, the whole process ends with exit code 0, regardless of any
        /// other open windows or threads.
        /// </summary>
        private void frmTRACES_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }

        private void fraReqCon_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void dtGridCertificate_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Handles the main form's tool and settings work: custom drawing of tab headers, switching the
 * read and print panels, building a log grid from a comma-separated file, editing a one-row
 * parameter XML file, showing license details, starting helper programs, and downloading an
 * installer. The parameter file at strParameterXML is written by btnParameterUpdate_Click and read
 * back by ReadParameters and btnDNF_Click, with each flag stored as the text True or False.
 * SetControls chooses strProductName, which the year and form lookups then use. Most helper
 * programs start through Process; several handlers wait for the program to exit, so the form stays
 * blocked until it closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Cache;
using System.Net;
namespace eTDSWizard.WinForm
{
    public partial class frmMainForm : System.Windows.Forms.Form
    {

        #region Other Methods

        /// <summary>
        /// Fills the year and quarter lists with fixed values, newest year first. Items.Add appends
        /// to the list, so calling this a second time would add every entry again.
        /// </summary>
        private void LoadTracesYear()
        {
            cmbFYTraces.Items.Add("2017-2018");
            cmbFYTraces.Items.Add("2016-2017");
            cmbFYTraces.Items.Add("2015-2016");
            cmbFYTraces.Items.Add("2014-2015");
            cmbFYTraces.Items.Add("2013-2014");
            cmbFYTraces.Items.Add("2012-2013");
            cmbFYTraces.Items.Add("2011-2012");
            cmbFYTraces.Items.Add("2010-2011");


            cmbTracesQuarter.Items.Add("Q1");
            cmbTracesQuarter.Items.Add("Q2");
            cmbTracesQuarter.Items.Add("Q3");
            cmbTracesQuarter.Items.Add("Q4");
        }

        private void frmMainForm_Shown(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Copies the saved settings from the parameter XML file into the settings controls, using
        /// the first row of the first table. If the file is missing, the controls keep their
        /// current values.
        /// </summary>
        private void ReadParameters()
        {
            if (File.Exists(strParameterXML))
            {

                using (DataSet ds = new DataSet())
                {

                    // common parameters
                    ds.ReadXml(strParameterXML);

                    // AutoBackUp is read only when the file has that column. The five flag columns
                    // below have no such check, so a file without one of them throws
                    // ArgumentException.
                    if (ds.Tables[0].Columns.Contains("AutoBackUp"))
                    {
                        txtAutoBackUpPath.Text = ds.Tables[0].Rows[0]["AutoBackUp"].ToString();
                    }
                        // Convert.ToBoolean accepts the True/False text that
                        // btnParameterUpdate_Click writes. Any other text throws FormatException.
                        chkVerifyPanITD.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["VerifyPAN"].ToString());
                    chkListPanTRACES.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["ListPANName"].ToString());
                    chkLateFees.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["LateFiling"].ToString());
                    chkeTdsDNFSettingPopup.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["DNFSetting"].ToString());
                    chk197CertValidation.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["Cert197Validate"].ToString());
                }
            }

        }
        #endregion

        #region Tabcontrol Events
        private void tabControl1_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            this.tabDraw(tabControl1, e);
        }
        private void tabControl3_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            this.tabDraw(tabControl3, e);
        }
        /// <summary>
        /// Shared owner-draw routine for the three tab controls. It draws the tab caption centered
        /// in the tab rectangle with a 12-pixel bold Arial font.
        /// </summary>
        private void tabDraw(System.Windows.Forms.TabControl tb, System.Windows.Forms.DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            System.Drawing.Brush brush = null;

            TabPage tp = tb.TabPages[e.Index];
            Rectangle tabBounds = tb.GetTabRect(e.Index);

            //タブの背景を描く
            if (e.State == System.Windows.Forms.DrawItemState.Selected)
            {
                //選択されたタブページ
                brush = new SolidBrush(Color.Red);
                g.FillRectangle(Brushes.White, e.Bounds);
            }
            else
            {
                //タブの背景
                brush = new SolidBrush(e.ForeColor);
            }
            //タブの文字を描く

            Font font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            g.DrawString(tp.Text, font, brush, tabBounds, strFormat);
            // The brush, font and format are created on each paint, so they are disposed here to
            // avoid holding graphics handles between repaints.
            brush.Dispose(); font.Dispose(); strFormat.Dispose();
        }
        private void tabControl2_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            this.tabDraw(tabControl2, e);
        }
        #endregion

        #region Read FVU / Read Correction / Read Justification

        private void optReadFVU_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableReadFiles();
        }

        /// <summary>
        /// Enables only the group box that matches the checked read option. If none of the three
        /// options is checked, the groups keep their current state. The three option handlers all
        /// route here.
        /// </summary>
        private void EnableDisableReadFiles()
        {
            if (optReadFVU.Checked)
            {
                grpReadFVU.Enabled = true;
                grpReadCorrection.Enabled = false;
                grpReadJusti.Enabled = false;
            }
            else if (optReadCorrection.Checked)
            {
                grpReadFVU.Enabled = false;
                grpReadCorrection.Enabled = true;
                grpReadJusti.Enabled = false;
            }
            else if (optReadJusti.Checked)
            {
                grpReadFVU.Enabled = false;
                grpReadCorrection.Enabled = false;
                grpReadJusti.Enabled = true;
            }
        }
        /// <summary>
        /// When a year is chosen, reloads the form list for that year and the current
        /// strProductName, then shows the matching assessment year. Clearing the selection empties
        /// the assessment year and the TDS code list.
        /// </summary>
        private void cmbFY1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFY1.SelectedIndex == -1 || cmbFY1.Text == "")
            {
                txtAY1.Text = "";
                cmbTDSCode.DataSource = null;
            }
            else
            {
                cmbFormNo1.DataSource = LoadFormType(cmbFY1.Text.ToString(), strProductName);
                cmbFormNo1.SelectedIndex = -1;
                // The year text needs digits at positions 0-3 and 5-6, or Substring or Convert
                // throws. For "2017-18" this gives 2017+1 = 2018 and 18+1 = 19, so the result is
                // "2018-19". The second part is padded to two digits.
                txtAY1.Text = (Convert.ToInt16(cmbFY1.Text.Substring(0, 4)) + 1) + "-" + (Convert.ToInt16(cmbFY1.Text.Substring(5, 2)) + 1).ToString("00");

            }
        }

        /// <summary>
        /// Rebuilds the log grid from the file at the given path, which is read as plain text with
        /// one comma-separated record per line. If the file is absent, the method shows a message
        /// and sets the count to 0.
        /// </summary>
        private void ReadFVULog()
        {
            if (!File.Exists(strApplicationPath + "\\Interop.eTdsSuccess.dll"))
            {
                MessageBox.Show("FVU file has not been generated yet.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                lblTotatLogCount.Text = "0";
            }
            else
            {
               dgLogs.DataSource=null;

                DataTable dtLog = new DataTable();

                DataColumn dcDate = new DataColumn();
                dcDate.ColumnName = "Date";
                dcDate.Caption = "Date";
                // The Date column is typed DateTime, so the first field on every line must convert
                // to a date. Otherwise Rows.Add throws.
                dcDate.DataType = System.Type.GetType("System.DateTime");
                
                DataColumn dcFormNo = new DataColumn();
                dcFormNo.ColumnName = "Form No";
                dcFormNo.Caption = "Form No";

                DataColumn dcQuarter = new DataColumn();
                dcQuarter.ColumnName = "Quarter";
                dcQuarter.Caption = "Quarter";

                DataColumn dcName = new DataColumn();
                dcName.ColumnName = "Name";
                dcName.Caption = "Name";

                DataColumn dcTAN = new DataColumn();
                dcTAN.ColumnName = "TAN";
                dcTAN.Caption = "TAN";

                DataColumn dcFY = new DataColumn();
                dcFY.ColumnName = "Fin Year";
                dcFY.Caption = "Fin Year";

                dtLog.Columns.Add(dcDate);
                dtLog.Columns.Add(dcFormNo);
                dtLog.Columns.Add(dcQuarter);
                dtLog.Columns.Add(dcName);
                dtLog.Columns.Add(dcTAN);
                dtLog.Columns.Add(dcFY);


                using (StreamReader objReader = new StreamReader(strApplicationPath + "\\Interop.eTdsSuccess.dll"))
                {
                string sLine = null;
                string[] sArr = null;

                while (!objReader.EndOfStream)
                {
                    sLine = objReader.ReadLine();
 
                    sArr = sLine.Split(',');
                    // Maps the fields in file order 0 date, 1 name, 2 TAN, 3 year, 4 form, 5
                    // quarter into the grid order Date, Form No, Quarter, Name, TAN, Fin Year. A
                    // line with fewer than six fields throws IndexOutOfRangeException.
                    dtLog.Rows.Add(new object[] { sArr[0], sArr[4], sArr[5], sArr[1], sArr[2], sArr[3] });
                }
                objReader.Close();
                objReader.Dispose();
                }

                dgLogs.DataSource = dtLog;
                // The sort runs on the typed Date column, so the newest record appears first.
                dgLogs.Sort(dgLogs.Columns[0], ListSortDirection.Descending);
                dgLogs.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                dgLogs.AutoResizeColumns();
                lblTotatLogCount.Text = dgLogs.RowCount.ToString();

            }

        }

        /// <summary>
        /// Opens the justification report spreadsheet with the program Windows associates with it.
        /// This happens only while the correction option is checked and the file exists; otherwise
        /// the click does nothing.
        /// </summary>
        private void cmdReadCorrection_Click(object sender, EventArgs e)
        {
            if (optReadCorrection.Checked)
            {
                if (File.Exists(Path.Combine(strApplicationPath, "TRACES-Justification-Report-Generation-Utility.xls")))
                {
                    Process.Start(Path.Combine(strApplicationPath, "TRACES-Justification-Report-Generation-Utility.xls"));
                }
            }
        }

        private void btnCorrectionLaunch_Click(object sender, EventArgs e)
        {

            if (File.Exists(Path.Combine(strApplicationPath, "Correction\\eTdsCorrection.exe")))
            {
                // Passes the demo flag to the correction program as the text True or False. The
                // form does not wait for that program to exit.
                System.Diagnostics.Process.Start(Path.Combine(strApplicationPath, "Correction\\eTdsCorrection.exe"), Program.blnIsDemoVersion.ToString());
            }
        }




        #endregion

        #region "Paper Return"

        /// <summary>
        /// Applies the chosen print option. It sets strProductName, switches the action button
        /// between Validate and Print, shows the print date only for the 16/12BA option, and
        /// reloads the year list. The form, assessment year and quarter selections are then
        /// cleared, so nothing left over from the previous option stays selected.
        /// </summary>
        private void SetControls()
        {


            // strProductName must be set before LaodFinYear below, because that call and the later
            // LoadFormType call both take it as their product argument.
            if (optForm27D.Checked)
            {
                this.strProductName = "PrintModule27D";
            }
            else if (optTDSStatement.Checked)
            {
                this.strProductName = "PrintModuleForm16A";
            }
            else
            {
                this.strProductName = "eTdsWizard";
            }

            if (optChallan.Checked)
            {
                btnPaperReturn.Text = "Validate";
                grpChallanParameter.Visible = true;

            }
            else
            {
                btnPaperReturn.Text = "Print";
                grpChallanParameter.Visible = false;
            }

            // The 16/12BA option takes a print date in place of a form number and quarter, so
            // those two combos are disabled.
            if (optForm1612BA.Checked)
            {
                cmbFormNo1.Enabled = false;
                cmbQuarter1.Enabled = false;
                lblPrintDate.Visible = true;
                dtpPrintDate.Visible = true;
            }
            else
            {
                cmbFormNo1.Enabled = true;
                cmbQuarter1.Enabled = true;
                lblPrintDate.Visible = false;
                dtpPrintDate.Visible = false;
            }

            cmbFY1.DataSource = LaodFinYear(this.strProductName);

            cmbFY1.SelectedIndex = -1;

            cmbFY1.SelectedIndex = -1;
            cmbFormNo1.DataSource = null;
            txtAY1.Text = "";
            cmbQuarter1.DataSource = null;
            cmbQuarter1.Items.Clear();
        }
        /// <summary>
        /// Each print option handler calls SetControls. CheckedChanged can fire for both the option
        /// being cleared and the option being set, so SetControls may run twice per switch; both
        /// runs read the final checked state.
        /// </summary>
        private void optPaperReturn_CheckedChanged(object sender, EventArgs e)
        {
            SetControls();
        }

        private void optPaperReturnAnnexure_CheckedChanged(object sender, EventArgs e)
        {
            SetControls();
        }

        private void optChallan_CheckedChanged(object sender, EventArgs e)
        {
            SetControls();
        }

        private void optTDSStatement_CheckedChanged(object sender, EventArgs e)
        {
            SetControls();
        }

        private void optForm1612BA_CheckedChanged(object sender, EventArgs e)
        {
            SetControls();
        }
        /// <summary>
        /// Returns the Version text of the first row whose FinancialYear equals strFinYear, in the
        /// table's row order. An empty year or no matching row returns an empty string.
        /// Field&lt;string&gt; throws if FinancialYear is not a string column.
        /// </summary>
        public string GetLatestFVUVersion(DataTable dtValidJAR, string strFinYear)
        {

            if (strFinYear == "")
                return "";
            var results = from row in dtValidJAR.AsEnumerable()
                          where row.Field<string>("FinancialYear") == strFinYear
                          select row;

            if (!results.Any())
                return "";
            DataTable dtLatestHigh = results.CopyToDataTable();


            return dtLatestHigh.Rows[0]["Version"].ToString();

        }



        #endregion

        #region Home Page Calls

        private void btnCheckJava_Click(object sender, EventArgs e)
        {
            // Runs the batch file from the application folder through the shell and does not wait
            // for it. If the batch file is missing, an error message is shown.
            if (File.Exists(strApplicationPath + "\\CheckJava.bat"))
            {
                Process.Start(strApplicationPath + "\\CheckJava.bat");
            }
            else
            {
                MessageBox.Show("Batch utility is missing.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Read Justification
        /// <summary>
        /// Runs the program at strReadFVUConsolPath and blocks the form until it exits. This
        /// happens only while the justification option is checked.
        /// </summary>
        private void btnReadJustification_Click(object sender, EventArgs e)
        {
            if (optReadJusti.Checked)
            {
                if (File.Exists(strReadFVUConsolPath))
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
                    System.Windows.Forms.MessageBox.Show("Excel sheet you are requesting not found!", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region TraceChallan
        private void optReadCorrection_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableReadFiles();
        }
        #endregion

        #region TraceForm16
        private void optReadJusti_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableReadFiles();

        }

        private void optTraces16_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableTracesControl();
        }
        #endregion

       

        #region Income Tax Calculator
        /// <summary>
        /// Loads each tab's content when the tab is selected. The second-to-last tab rebuilds the
        /// log, tab 8 loads the license, tab 5 opens the calculator and chart pages, and tab 6
        /// opens the support page. The log check comes first, so if the second-to-last tab were
        /// also index 5, 6 or 8, the log would win.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == tabControl1.TabPages.Count - 2) ReadFVULog();
            else if (tabControl1.SelectedIndex == 8) ReadLicense();
            else if (tabControl1.SelectedIndex == 5)
            {
                // The pages load from local HTML files under the application folder. They are
                // loaded again each time the tab is selected.
                wbIncomeCalc.Navigate(strApplicationPath + "\\HTML\\Income Tax Calculator.htm");
                wbTDSCalc.Navigate(strApplicationPath + "\\HTML\\TDS Calculator.htm");
                wbTDSRateChart.Navigate(strApplicationPath + "\\HTML\\TDS RATE CHART.htm");
                wbTCSRateChart.Navigate(strApplicationPath + "\\HTML\\TCS RATE CHART.htm");
                wbFilingDates.Navigate(strApplicationPath + "\\HTML\\Filing Dates.htm");
                wbFilingFees.Navigate(strApplicationPath + "\\HTML\\FILING FEES.htm");
                wbUsefulLinks.Navigate(strApplicationPath + "\\HTML\\Useful Links.htm");

            }
            
            else if (tabControl1.SelectedIndex == 6)
            {
                wbSupports.Navigate(strApplicationPath + "\\HTML\\Support.htm");
            }
        }
        #endregion


       
        /// <summary>
        /// A cancelled folder dialog clears the backup path instead of keeping the earlier value.
        /// </summary>
        private void txtAutoBackUpBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            DialogResult ret = dlg.ShowDialog();
            if (ret == DialogResult.OK)
            {
                txtAutoBackUpPath.Text = dlg.SelectedPath;
            }
            else
            {
                txtAutoBackUpPath.Text = "";

            }
        }

        #region DNF
        /// <summary>
        /// Starts the checking program for the given statement file and waits until it exits. The
        /// checkbox values are read when the call begins, so later changes do not affect a running
        /// scan.
        /// </summary>
        private void ScanDNF(string strDNFFileName, string streTdsfileName,string strCSIValidPath, string strLateFilingDate)
        {
            bool blnVerifyPan = chkVerifyPanITD.Checked;
            bool blnLateFilingFees = chkLateFees.Checked;
            bool blnTraceList = chkListPanTRACES.Checked;

            if (File.Exists(strDNFFileName))
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = strDNFFileName;
                    // Arguments are joined by "~" in a fixed order: statement file, True, verify
                    // flag, late-fee flag, late-filing date, CSI path, list flag, True. Booleans
                    // format as True or False.
                    p.StartInfo.Arguments = streTdsfileName + "~" + true + "~" + blnVerifyPan + "~" + blnLateFilingFees + "~" + strLateFilingDate + "~" + strCSIValidPath + "~" + blnTraceList + "~" + true;
                    p.Start();
                    p.WaitForExit();
                }
            }
            else
            {
                // The message names the program using Program.strFinYear, so it matches the
                // year-specific folder of the installed checker.
                System.Windows.Forms.MessageBox.Show("eTdsDNF" + Program.strFinYear + " application is not installed on your machine.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the pop-up setting, copies the license files into the checker folder when needed,
        /// and runs ScanDNF on the current statement. If the setting is off, the handler only
        /// switches to tab 4.
        /// </summary>
        private void btnDNF_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(strParameterXML))
                {

                    DataSet ds = new DataSet();
                    ds.ReadXml(strParameterXML);


                    // With a parameter file present, the scan runs only when both the saved
                    // DNFSetting and the checkbox are true. Otherwise tab 4 is shown instead.
                    // DNFSetting must convert to a boolean, or the catch below reports the error.
                    if (Convert.ToBoolean(ds.Tables[0].Rows[0]["DNFSetting"].ToString()) == false || chkeTdsDNFSettingPopup.Checked == false)
                    {
                        tabControl1.SelectedIndex = 4;
                        ds.Dispose();
                        return;
                    }
                }
                else
                {
                    if (chkeTdsDNFSettingPopup.Checked == false)
                    {
                        tabControl1.SelectedIndex = 4;
                        return;
                    }
                }

                // The button is disabled and the wait cursor is set while the scan blocks. Both
                // the normal path and the catch restore them.
                btnDNF.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // License files are copied only for the two combo product codes and only outside
                // demo mode. The copies overwrite older files, so the checker sees the current
                // activation.
                if ((Program.strMasterComboPCode == Program.strCurrentApplicationProductCode || Program.strComboProductCode == Program.strCurrentApplicationProductCode) && (!Program.blnIsDemoVersion))
                {
                    if (Directory.Exists(Program.strDNFApplicationPath))
                    {
                        //Copy the StreTDSActivationKey to eTdsDNF Folder.
                        File.Copy(Program.streTDSActivationKey, Program.strDNFActivationKey, true);
                        if (File.Exists(Program.strLICDetailXMLFile))
                        {
                            File.Copy(Program.strLICDetailXMLFile, Program.strDNFLICDetailXMLFile, true);
                        }
                    }

                }


                // The submitted date is passed as DateTime.ToString(), so its text follows the
                // machine's current culture.
                ScanDNF(strDNFApplication, Path.Combine(strFolderName, strFileName), txtCSIFile.Text, dtpSubmittedDate.Value.ToString());
                btnDNF.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnDNF.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Saves the settings controls into row 0 of the parameter file. The file is created with
        /// all six columns if missing; otherwise the existing row is overwritten. Each flag is
        /// written as True or False, the format ReadParameters expects.
        /// </summary>
        private void btnParameterUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                btnParameterUpdate.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                DataSet ds = new DataSet();


                if (!File.Exists(strParameterXML))
                {
                    DataTable dtPara = new DataTable();
                    dtPara.Columns.Add("AutoBackUp");

                    dtPara.Columns.Add("VerifyPAN");
                    dtPara.Columns.Add("ListPANName");
                    dtPara.Columns.Add("LateFiling");
                    dtPara.Columns.Add("DNFSetting");
                    dtPara.Columns.Add("Cert197Validate");

                    ds.Tables.Add(dtPara);

                    DataRow dr = ds.Tables[0].NewRow();
                    dr["AutoBackUp"] = txtAutoBackUpPath.Text;

                    dr["VerifyPAN"] = chkVerifyPanITD.Checked.ToString();

                    dr["ListPANName"] = chkListPanTRACES.Checked.ToString();
                    dr["LateFiling"] = chkLateFees.Checked.ToString();

                    // The pop-up checkbox is forced on before saving, so every save stores
                    // DNFSetting as True, whatever the checkbox showed before.
                    chkeTdsDNFSettingPopup.Checked = true;
                    dr["DNFSetting"] = chkeTdsDNFSettingPopup.Checked.ToString();
                    dr["Cert197Validate"] = chk197CertValidation.Checked.ToString();
                    ds.Tables[0].Rows.Add(dr);
                }
                else
                {
                    // Updating assumes the existing file already has a first row with these six
                    // columns. Otherwise the indexers throw, and the catch shows the message.
                    ds.ReadXml(strParameterXML);
                    ds.Tables[0].Rows[0]["AutoBackUp"] = txtAutoBackUpPath.Text;

                    ds.Tables[0].Rows[0]["VerifyPAN"] = chkVerifyPanITD.Checked.ToString();

                    ds.Tables[0].Rows[0]["ListPANName"] = chkListPanTRACES.Checked.ToString();
                    ds.Tables[0].Rows[0]["LateFiling"] = chkLateFees.Checked.ToString();

                    chkeTdsDNFSettingPopup.Checked = true;
                    ds.Tables[0].Rows[0]["DNFSetting"] = chkeTdsDNFSettingPopup.Checked.ToString();
                    ds.Tables[0].Rows[0]["Cert197Validate"] = chk197CertValidation.Checked.ToString();
                }
                ds.AcceptChanges();
                ds.WriteXml(strParameterXML);

                MessageBox.Show("Updated successfully!!!", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnParameterUpdate.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnParameterUpdate.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        #region View License

        /// <summary>
        /// Fills the license fields from the first row of the license XML file and copies the
        /// customer code to Program.strCustomerCode and the header label. If the file is missing,
        /// the not-found group with an empty key box is shown instead.
        /// </summary>
        private void ReadLicense()
        {
            if (File.Exists(Program.strLICDetailXMLFile))
            {
                using (DataSet ds = new DataSet())
                {
                    

                    ds.ReadXml(Program.strLICDetailXMLFile);


                    // Each listed column must exist in the file, or the indexer throws
                    // ArgumentException. This method has no catch of its own.
                    txtCustCode.Text = ds.Tables[0].Rows[0]["CustomerCode"].ToString();
                    Program.strCustomerCode = txtCustCode.Text;
                    lblCustomerCode.Text = "Customer Code : " + Program.strCustomerCode;

                    txtDealerCode.Text = ds.Tables[0].Rows[0]["DealerCode"].ToString();
                    txtRegEmail.Text = ds.Tables[0].Rows[0]["EmailId"].ToString();
                    txtRegKey.Text = ds.Tables[0].Rows[0]["RegKey"].ToString();

                    txtProductKey.Text = ds.Tables[0].Rows[0]["ProductKey"].ToString();
                    txtProductCode.Text = ds.Tables[0].Rows[0]["ProductCode"].ToString();
                    txtSerialNo.Text = ds.Tables[0].Rows[0]["SerialNo"].ToString();


                }

            }
            else
            {
                grpLicDetails.Visible = false;
                grpLicNotFound.Visible = true;
                txtGetLICProductKey.Text = "";
            }
        }
        /// <summary>
        /// Checks the entered product key, saves the license details through frmLicense, and then
        /// shows them. The key is checked first for an empty value, then for the
        /// XXXX-XXXX-XXXX-XXXX pattern, before StoreLicenseDetails is called.
        /// </summary>
        private void btnGetLICDetails_Click(object sender, EventArgs e)
        {
            try
            {

                if (txtGetLICProductKey.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Enter Product Key", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtGetLICProductKey.Focus();
                    return;
                }

                btnGetLICDetails.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                eTDSWizard1617.frmLicense fL = new eTDSWizard1617.frmLicense(txtGetLICProductKey.Text);
                if (!eTDSWizard1617.frmLicense.IsValidKey(txtGetLICProductKey.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Key should be in XXXX-XXXX-XXXX-XXXX format", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtGetLICProductKey.Focus();
                    return;
                }

                // On success the file now exists, so ReadLicense fills the fields and the panels
                // switch from not-found to details. Failure leaves the not-found panel showing.
                if (fL.StoreLicenseDetails(Program.strLICDetailXMLFile, txtGetLICProductKey.Text, null))
                {
                    ReadLicense();
                    grpLicNotFound.Visible = false;
                    grpLicDetails.Visible = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Invalid  Product Key ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtGetLICProductKey.Focus();
                    return;
                }
                fL.Dispose();


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // finally restores the button and cursor on every path, including the early
                // returns above.
                btnGetLICDetails.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Download Upgrade
        /// <summary>
        /// Runs the signing program with three comma-separated arguments: a fixed value,
        /// Program.strFinancialYear, and the PDF folder. The form blocks until the program exits.
        /// The folder text is used as given, so a comma inside it would add another field.
        /// </summary>
        private void DSLite(string strPDFFolder)
        {
            if (File.Exists(strDSLITEPath))
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = strDSLITEPath;
                    p.StartInfo.Arguments = "<DSLITE_ACCESS_KEY>," + Program.strFinancialYear + "," + strPDFFolder;
                    p.Start();
                    p.WaitForExit();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("DSLite application not found", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Streams the response from strUpgradeURL into DestinationPath in 1024-byte chunks and
        /// updates pb as data arrives. GetResponse runs before the try, so a request failure
        /// propagates to the caller with nothing yet opened.
        /// </summary>
        private void DownloadUpgrade(string strUpgradeURL, string DestinationPath, ref System.Windows.Forms.ProgressBar pb)
        {
            System.Net.WebRequest webRequest;
            System.Net.WebResponse Response;
            System.IO.Stream Stream = null, Stream2 = null;

            byte[] buffer = new byte[1024];

            webRequest = System.Net.WebRequest.Create(strUpgradeURL);
            Response = webRequest.GetResponse();
            try
            {
            Stream = Response.GetResponseStream();
            //set maximum value of progress bar (none when the server does not send the length)
            pb.Maximum = (int)Math.Max(Response.ContentLength, 0);
            //next, set current value to zero
            pb.Value = 0;

            int size;
            //Size of the file in bytes
            int totalDownloadedByte = 0;
            size = 0;

            Stream2 = System.IO.File.Create(DestinationPath);

            while (true)
            {
                size = Stream.Read(buffer, 0, 1024);

                if (size <= 0)
                {
                    break;
                }
                else
                {
                    Stream2.Write(buffer, 0, size);
                    totalDownloadedByte += size;
                    //Set progress bar
                    if (totalDownloadedByte < pb.Maximum)
                        pb.Value = totalDownloadedByte;
                    //Allow other events to process while the progress bar is incrementing
                    System.Windows.Forms.Application.DoEvents();
                }

            }
            }
            finally
            {
            // The file stream is disposed first so the written file is closed before the caller
            // checks for it and starts it.
            if (Stream2 != null) Stream2.Dispose();
            if (Stream != null) Stream.Dispose();
            Response.Close();
            }
            System.GC.Collect();
        }

        /// <summary>
        /// Clears the upgrade folder, downloads the installer as Upgrade.exe, and starts it. The
        /// inner try keeps a failure to start the installer apart from a download failure, so each
        /// shows its own message.
        /// </summary>
        private void btnDownloadeTds_Click(object sender, EventArgs e)
        {
            try
            {
                btnDownloadeTds.Enabled = false;
                progressBar1.Visible = true;
                this.Cursor = Cursors.WaitCursor;

                string DestinationPath = "", strPath = "";

                // Create Directory if not exist
                if (!Directory.Exists(strUpgradePath))
                {
                    Directory.CreateDirectory(strUpgradePath);
                }
                else
                {
                    // Deleting recursively removes everything in strUpgradePath, including a file
                    // saved earlier by btnDownloadCorrection_Click, because both handlers share
                    // that folder.
                    Directory.Delete(strUpgradePath, true);
                    Directory.CreateDirectory(strUpgradePath);
                }

                DestinationPath = strUpgradePath + "\\Upgrade.exe";

                strPath = strUpgradePath + "\\Upgrade.exe";
                DownloadUpgrade(strUpgradeURL, DestinationPath, ref progressBar1);

                MessageBox.Show("Download Completed!", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    if (File.Exists(strPath))
                    {
                        Process.Start(strPath);
                    }
                    else
                    {
                        MessageBox.Show("Upgrade not found.Please Download again.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnDownloadeTds.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnDownloadeTds.Enabled = true;
            }
            finally
            {
                // The button, cursor and progress bar are restored here whatever happened, which
                // also covers the enable calls made in the branches above.
                this.Cursor = Cursors.Default;
                btnDownloadeTds.Enabled = true;
                progressBar1.Visible = false;
            }
        }
        /// <summary>
        /// Same flow as btnDownloadeTds_Click, but it fetches strUpgradeURLCorrection into
        /// ExcelCorrection.exe. Because the folder is shared, it also wipes any Upgrade.exe already
        /// downloaded there.
        /// </summary>
        private void btnDownloadCorrection_Click(object sender, EventArgs e)
        {
            try
            {
                btnDownloadCorrection.Enabled = false;
                progressBar1.Visible = true;
                this.Cursor = Cursors.WaitCursor;

                string DestinationPath = "", strPath = "";

                // Create Directory if not exist
                if (!Directory.Exists(strUpgradePath))
                {
                    Directory.CreateDirectory(strUpgradePath);
                }
                else
                {
                    Directory.Delete(strUpgradePath, true);
                    Directory.CreateDirectory(strUpgradePath);
                }

                DestinationPath = strUpgradePath + "\\ExcelCorrection.exe";

                strPath = strUpgradePath + "\\ExcelCorrection.exe";
                DownloadUpgrade(strUpgradeURLCorrection, DestinationPath, ref progressBar1);

                MessageBox.Show("Download Completed!", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    if (File.Exists(strPath))
                    {
                        Process.Start(strPath);
                    }
                    else
                    {
                        MessageBox.Show("Upgrade not found.Please Download again.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnDownloadCorrection.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnDownloadCorrection.Enabled = true;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnDownloadCorrection.Enabled = true;
                progressBar1.Visible = false;
            }
        }
        #endregion

        #region Home

        /// <summary>
        /// Opens the download page in the default handler for web links.
        /// </summary>
        private void lblDownloadUpgrade_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example/downloads/etdsWizard.htm");
        }

        #endregion

    }
}

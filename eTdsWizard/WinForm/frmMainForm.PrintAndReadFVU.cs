/*
 * Turns FVU/correction text and TDS files into spreadsheets, prints paper returns and challan data
 * from a validated spreadsheet, exports Traces Form 16 and 16A output, and opens the files that a
 * generated return leaves in strFolderName. Printing and Form 16 export share one pipeline:
 * ToGetExcelData.PutExcelDataIntoReqDatasetSchema loads the sheet into a DataSet,
 * DataValidation.Validate checks it, and only then is a PrintModule.Print method called. A failure
 * at either step returns early after restoring the button, cursor and progress bar. The work runs
 * on the UI thread, so Application.DoEvents is called after each progress update to repaint the
 * bar and status label. Each long action disables its own button and re-enables it in a finally
 * block.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Linq;

namespace eTDSWizard.WinForm
{
    /// <summary>
    /// Represents the Main Form of the eTDS
    /// </summary>
    public partial class frmMainForm : System.Windows.Forms.Form
    {
        #region "EVENT HANDLERS"

        /// <summary>
        /// The link and the control panel click handler both route to OpenControlSheet, so the two
        /// stay in step.
        /// </summary>
        private void lnkOpenControlSheet_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            OpenControlSheet();
        }

        /// <summary>
        /// Method For Enabling and Diablinge Controls
        /// </summary>
        private void ControlEnableDisable(bool blnStatus)
        {
            lnkFindeTds.Enabled = blnStatus;
            lnkOpen27A.Enabled = blnStatus;
            lnkOpenErrorFile.Enabled = blnStatus;
            lnkOpenControlSheet.Enabled = blnStatus;
            pnlResponse.Enabled = blnStatus;
            pnlForm27A.Enabled = blnStatus;
            pnlcontrol.Enabled = blnStatus;
            pnleTds.Enabled = blnStatus;
        }
     
        /// <summary>
        /// Sets the file filter from the chosen read option before showing the dialog.
        /// </summary>
        private void btnBrowseFVU_Click(System.Object sender, System.EventArgs e)
        {
            // At least one of the three read options must be checked, because the filter depends
            // on which one is chosen.
            if (!optReadFVU.Checked && !optReadCorrection.Checked && !optReadJusti.Checked)
            {
                MessageBox.Show("Select options");
                optReadFVU.Focus();
            }
            else
            {
                OpenFileDialog openDialog = new OpenFileDialog();
                if (optReadFVU.Checked || optReadCorrection.Checked)
                {
                    openDialog.Filter = "Text File (*.txt)|*.txt";
                }
                else if (optReadJusti.Checked)
                {
                    openDialog.Filter = "TDS File (*.tds)|*.tds";
                }
                // The dialog result is not checked. On cancel FileName is empty, so txtPath is
                // cleared and btnReadFile_Click will ask for a file again.
                openDialog.ShowDialog();
                txtPath.Text = openDialog.FileName;
            }
        }
        /// <summary>
        /// Method trigered by Read text File Button
        /// </summary>
        private void btnReadFile_Click(System.Object sender, System.EventArgs e)
        {
            string Consolidatedmsg = default(string);
            string strFileName = default(string);
            try
            {
                // An empty path means nothing was picked in btnBrowseFVU_Click.
                if (txtPath.Text == "")
                {
                    MessageBox.Show("Select text file", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Sets the shared strProductName field, which cmbFormNo1_SelectedIndexChanged
                    // later passes to LoadQuarter.
                    strProductName = "eTdsWizard";
                    bool validated;

                    string strReadFVUFolder = Application.StartupPath + "\\ReadFVU";
                    Cursor = Cursors.WaitCursor;
                    // Disabling the button blocks a second read from starting while this one runs.
                    // The finally block re-enables it on every path, including exceptions.
                    btnReadFile.Enabled = false;
                    eTDSWizard.ReadFiles.ReadFile ReadFileObj = new eTDSWizard.ReadFiles.ReadFile();
                    bool blnReadZip = false;
                    // The false and blnReadZip arguments are fixed here. On success strFileName
                    // holds only a file name, which is joined to strReadFVUFolder when the file is
                    // opened. On failure Consolidatedmsg holds the text that is shown to the user.
                    validated = ReadFileObj.ReadTextFile(strProductName, strApplicationPath, txtPath.Text, "MasterConfig.xml", strReadFVUFolder, false, ref strFileName, ref Consolidatedmsg, blnReadZip);
                    if (validated)
                    {
                        if (DialogResult.Yes == MessageBox.Show("Excel file created successfully.Do you want to open excel file?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            Process.Start(Path.Combine(strReadFVUFolder, strFileName));
                        }
                    }
                    else
                    {
                        MessageBox.Show(Consolidatedmsg, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor and button are reset again here, because an exception skips the reset
                // inside the try block.
                GC.Collect();
                Cursor = Cursors.Default;
                btnReadFile.Enabled = true;
            }

        }
        /// <summary>
        /// Method triggered by Linklabelclicked, opens Sample NIL File
        /// </summary>
        private void lnkLaunchNILSample_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Path.Combine of the two sample fields trims to empty only when both are empty. In
            // that case no form and year have been chosen yet, so the user is asked to pick them.
            if (Path.Combine(strSampleNilPath, strSampleNilTemplate).Trim() != "")
            {
                if (File.Exists(Path.Combine(strSampleNilPath, strSampleNilTemplate)))
                    Process.Start(Path.Combine(strSampleNilPath, strSampleNilTemplate).Trim());
                else
                    MessageBox.Show(Path.Combine(strSampleNilPath, strSampleNilTemplate) + " File not found", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Select Financial year and Form No ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pnlResponseClick(object sender, System.EventArgs e)
        {
            OpenErrResponseFile();
        }
        /// <summary>
        /// Chooses the file by the isValidated field. A validated return opens strResponseFile and
        /// a failed one opens strErrorFile, both inside strFolderName. Each branch reports a
        /// missing file instead of failing.
        /// </summary>
        private void OpenErrResponseFile()
        {
            if (isValidated)
            {
                // File.Exists is checked first, because Process.Start on a missing path would
                // throw.
                if (File.Exists(Path.Combine(strFolderName, strResponseFile)))
                {
                    Process.Start(Path.Combine(strFolderName, strResponseFile));
                }
                else
                {
                    MessageBox.Show("Response file is not yet created", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                if (File.Exists(Path.Combine(strFolderName, strErrorFile)))
                {
                    Process.Start(Path.Combine(strFolderName, strErrorFile));
                }
                else
                {
                    MessageBox.Show("Error file is not yet created", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Checks that the Form27A file exists, then asks whether a reader for it is installed. If
        /// the user answers no, it offers to open a download page instead.
        /// </summary>
        private void OpenForm27A()
        {
            if (File.Exists(Path.Combine(strFolderName, strForm27AFile)))
            {
                if (DialogResult.Yes == MessageBox.Show("This file requires Adobe Reader. Do you have the required application on your machine?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    Process.Start(Path.Combine(strFolderName, strForm27AFile));
                }
                else
                {
                    if (DialogResult.Yes == MessageBox.Show("Do you want to download Adobe Reader?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        Process.Start("http://www.adobe.com");
                    }
                }
            }
            else
            {
                MessageBox.Show("Form27A is not yet created", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the output folder itself in the system shell, not any single file in it.
        /// </summary>
        private void FindeTdsFile()
        {
            if (Directory.Exists(strFolderName))
            {
                Process.Start(strFolderName);
            }
            else
            {
                MessageBox.Show("eTDS File is not yet created", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens strFinalcontrolSheet from strFolderName if it exists; otherwise it reports that
        /// the sheet has not been created.
        /// </summary>
        private void OpenControlSheet()
        {
            if (File.Exists(Path.Combine(strFolderName, strFinalcontrolSheet)))
            {
                Process.Start(Path.Combine(strFolderName, strFinalcontrolSheet));
            }
            else
            {
                MessageBox.Show("Control Sheet is not created", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void pnlForm27AClick(System.Object sender, System.EventArgs e)
        {
            OpenForm27A();
        }

        private void pnlControlClick(System.Object sender, System.EventArgs e)
        {
            OpenControlSheet();
        }

        private void pnleTdsClick(System.Object sender, System.EventArgs e)
        {
            FindeTdsFile();
        }

        /// <summary>
        /// Each result panel is highlighted on MouseHover and restored to Transparent on
        /// MouseLeave. MouseHover fires only after the pointer rests on the panel, so the highlight
        /// appears after a short pause.
        /// </summary>
        private void pnlResponseMouseHover(object sender, EventArgs e)
        {
            pnlResponse.BackColor = Color.LightSteelBlue;
        }

        private void pnlResponseMouseLeave(object sender, EventArgs e)
        {
            pnlResponse.BackColor = Color.Transparent;
        }

        private void pnlForm27AMouseHover(object sender, EventArgs e)
        {
            pnlForm27A.BackColor = Color.LightSteelBlue;
        }

        private void pnlForm27AMouseLeave(object sender, EventArgs e)
        {
            pnlForm27A.BackColor = Color.Transparent;
        }

        private void pnlcontrolMouseHover(object sender, EventArgs e)
        {
            pnlcontrol.BackColor = Color.LightSteelBlue;
        }

        private void pnlControlMouseLeave(object sender, EventArgs e)
        {
            pnlcontrol.BackColor = Color.Transparent;
        }

        private void pnleTdsMouseHover(object sender, EventArgs e)
        {
            pnleTds.BackColor = Color.LightSteelBlue;
        }

        private void pnleTdsMouseLeave(object sender, EventArgs e)
        {
            pnleTds.BackColor = Color.Transparent;
        }

        private void btnBrwsExcelPrint_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            // The filter string comes from SelectExcelSheet, which is shared with
            // btnBrowseTracesExcel_Click so both pickers accept the same file types.
            openDialog.Filter = SelectExcelSheet();
            openDialog.ShowDialog();
            txtExcelPathPrint.Text = openDialog.FileName;
        }

        /// <summary>
        /// Reads and validates the chosen spreadsheet, then either fills the challan parameter
        /// group or prints the report that matches the selected print option. Progress moves
        /// through 10, 40, 70 and 100.
        /// </summary>
        private void btnPaperReturn_Click(object sender, EventArgs e)
        {
            string strFormNumber = cmbFormNo1.Text;
            string strProductNamenew = "eTdsWizard";
            string strFinYear = cmbFY1.Text;
            string strQuarter = cmbQuarter1.Text;
            string strFileName = txtExcelPathPrint.Text;
            string strPrintDate = dtpPrintDate.Text.ToString();

            // These three checks run in order, so when more than one is true the last one wins.
            // Form1612BA also forces form TracesForm16 and quarter Q1, which is why the form and
            // quarter checks below skip it.
            if (optTDSStatement.Checked)
            {
                strProductNamenew = "PrintModuleForm16A";
            }

            if (optForm27D.Checked)
            {
                strProductNamenew = "PrintModule27D";
            }

            if (optForm1612BA.Checked)
            {
                strProductNamenew = "PrintModule";
                strFormNumber = "TracesForm16";
                strQuarter = "Q1";
            }

            bool blnvalidatons;
            // Validation runs in a fixed order: print option, spreadsheet path, year, form number,
            // quarter, then whether the file is open elsewhere. Only the first failing check is
            // reported.
            if (!optPaperReturn.Checked && !optPaperReturnAnnexure.Checked && !optChallan.Checked && !optForm27D.Checked && !optTDSStatement.Checked && !optForm1612BA.Checked)
            {
                MessageBox.Show("Select options for print", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (txtExcelPathPrint.Text == "")
            {
                MessageBox.Show("Select Excel File", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (cmbFY1.Text == "")
            {
                MessageBox.Show("Select Financial Year ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbFY1.Focus();
            }
            else if (cmbFormNo1.Text == "" && !optForm27D.Checked && !optForm1612BA.Checked)
            {
                MessageBox.Show("Select Form No ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbFormNo1.Focus();
            }
            else if (cmbQuarter1.Text == "" && !optForm1612BA.Checked)
            {
                MessageBox.Show("Select Quarter ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbQuarter1.Focus();
            }
            else if (commonModule.FileInUse(txtExcelPathPrint.Text))
            {
                MessageBox.Show("Selected Excel file is in use.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    Hashtable htControlData = new Hashtable();
                    DataSet dsData = null;
                    DataTable dtValidations = null;
                    btnPaperReturn.Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    lblStatus.Text = "Read and Validate Excel Sheet";
                    progressBar1.Visible = true;
                    progressBar1.Maximum = 100;
                    lblStatus.Visible = true;
                    progressBar1.Value = 10;
                    Application.DoEvents();
                    // The challan group is disabled and cleared before each run, so a TDS code,
                    // challan number or bank name from an earlier spreadsheet cannot carry over.
                    grpChallanParameter.Enabled = false;
                    cmbTDSCode.Text = null;
                    cmbChallanNo.Text = null;
                    txtBankName.Text = "";
                    optCompanies.Checked = false;
                    optOtherCompanies.Checked = false;
                    string strValidationError = "";
                    eTDSWizard.GetExcelData.ToGetExcelData GetExcelDataObj = new eTDSWizard.GetExcelData.ToGetExcelData();
                    // Returns false with strValidationError set when the sheet cannot be mapped to
                    // the schema for this product, year, form and quarter. dsData and
                    // htControlData are filled through ref.
                    blnvalidatons = GetExcelDataObj.PutExcelDataIntoReqDatasetSchema(strProductNamenew, strFinYear, strFormNumber, strQuarter, strFileName, ref dsData, ref htControlData, ref strValidationError);
                    if (blnvalidatons)
                    {
                        progressBar1.Value = 40;
                        lblStatus.Text = "Validate Excel data";
                        Application.DoEvents();

                        eTdsWizard.DataValidation.DataValidation DataValidationObj = new eTdsWizard.DataValidation.DataValidation(strProductNamenew, strFinYear, strQuarter, strFormNumber, strApplicationPath);
                        Boolean blnExcelError = false;
                        bool blnValidations = DataValidationObj.Validate(dsData, strFileName, ref dtValidations, ref blnExcelError, ref strValidationError);
                        // A non-empty message means validation itself failed, not that the data is
                        // wrong. The throw sends it to the catch below, where it is shown.
                        if (strValidationError != "") throw new ApplicationException(strValidationError);
                        // Invalid data returns here. A static error (blnExcelError) opens
                        // StaticErrors.txt from the application path; otherwise the user is
                        // offered the spreadsheet to view errors and warnings. The finally block
                        // still runs after this return.
                        if (!blnValidations)
                        {
                            if (blnExcelError)
                            {
                                Process.Start(Path.Combine(strApplicationPath, "StaticErrors.txt"));
                            }
                            else if (DialogResult.Yes == MessageBox.Show("Do you wish to launch Excel file to view errors/warnings?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                Process.Start(strFileName);
                            }
                            btnPaperReturn.Enabled = true;
                            progressBar1.Visible = false;
                            lblStatus.Text = "";
                            Cursor = Cursors.Default;
                            return;
                        }
                        // For challans nothing is printed yet. The ChallanDetailRecordNumber
                        // values fill cmbChallanNo with nothing selected, a copy of the data is
                        // kept in dsChallanPrint, and the parameter group is enabled so the user
                        // can pick a challan.
                        if (optChallan.Checked)
                        {
                            progressBar1.Value = 100;
                            lblStatus.Visible = false;
                            progressBar1.Visible = false;
                            var lstData = dsData.Tables["ChallanDetails"].AsEnumerable().Select(s => s.Field<string>("ChallanDetailRecordNumber")).ToList();
                            cmbChallanNo.DataSource = lstData;
                            cmbChallanNo.SelectedIndex = -1;
                            dsChallanPrint = new DataSet();
                            // Copy keeps the schema and rows in a separate DataSet, so
                            // dsChallanPrint stays complete after dsData goes out of scope.
                            dsChallanPrint = dsData.Copy();
                            grpChallanParameter.Enabled = true;
                            MessageBox.Show("Successfully validated.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        progressBar1.Value = 70;
                        lblStatus.Text = "Loading Report";
                        Application.DoEvents();

                        bool blnRet;
                        eTDSWizard.PrintModule.Print printObj = new eTDSWizard.PrintModule.Print(strApplicationPath);
                        string strReEstimated = "";

                        // A TDS statement is generated only for Form16A26Q and Form16A27Q. For any
                        // other form number this block produces no report.
                        if (optTDSStatement.Checked)//PrintModuleForm16A
                        {
                            strReEstimated = "Y";
                            if (strFormNumber == "Form16A26Q" || strFormNumber == "Form16A27Q")
                            {
                                blnRet = printObj.GeneratingTdsStatementReport(dsData, strFileName, strFormNumber,
                                strProductNamenew, strFinYear, strQuarter, false, strReEstimated);
                            }
                        }
                        // This chain starts a new if, not an else, so it is evaluated even after
                        // the TDS statement block. Form 24Q uses the 24Q report and every other
                        // form uses the 26Q report. The boolean argument is false for a paper
                        // return and true for its annexure.
                        if (optPaperReturn.Checked)
                        {
                            strReEstimated = "Y";
                            if (strFormNumber != "24Q")
                            {
                                blnRet = printObj.GeneratingForm26QReport(dsData, strFileName, strFormNumber,
                                strProductNamenew, strFinYear, strQuarter, false, strReEstimated);
                            }
                            else
                            {
                                blnRet = printObj.GeneratingForm24QReport(dsData, strFileName, strFormNumber,
                                strProductNamenew, strFinYear, strQuarter, false, strReEstimated);
                            }
                        }
                        else if (optPaperReturnAnnexure.Checked)
                        {
                            strReEstimated = "Y";
                            if (strFormNumber != "24Q")
                            {
                                blnRet = printObj.GeneratingForm26QReport(dsData, strFileName, strFormNumber,
                                strProductNamenew, strFinYear, strQuarter, true, strReEstimated);
                            }
                            else
                            {
                                blnRet = printObj.GeneratingForm24QReport(dsData, strFileName, strFormNumber,
                                strProductNamenew, strFinYear, strQuarter, true, strReEstimated);
                            }
                        }
                        else if (optForm27D.Checked)
                        {
                            strReEstimated = "Y";
                            blnRet = printObj.GeneratingForm27DReport(dsData, strFileName, strFormNumber,
                            strProductNamenew, strFinYear, strQuarter, strReEstimated);
                        }
                        else if (optForm1612BA.Checked)
                        {
                            string strAYTraces = txtAY1.Text;
                            string strFilePath = string.Empty;
                            // Form1612BA is the only print option that passes "N" as
                            // strReEstimated. It also takes the assessment year and print date,
                            // and returns the output folder through strFilePath.
                            strReEstimated = "N";
                            blnRet = printObj.GeneratingTracesForm1612BA(dsData, strFormNumber, strProductNamenew, strFinYear, strQuarter,
                                                    strAYTraces, strReEstimated, strPrintDate, ref strFilePath);
                            if (blnRet)
                            {
                                if (DialogResult.Yes == MessageBox.Show("Successfully Exported. Do you want to open Path?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    Process.Start(strFilePath);
                                }
                            }
                        }
                        progressBar1.Value = 100;
                        Application.DoEvents();
                    }
                    else
                    {
                        // Falls back to a generic message when schema loading fails without giving
                        // a reason.
                        if (strValidationError == "") strValidationError = "Error Occured.";
                        progressBar1.Value = 100;
                        lblStatus.Text = "";
                        Application.DoEvents();
                        MessageBox.Show(strValidationError, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnPaperReturn.Enabled = true;
                        Cursor = Cursors.Default;
                        return;
                    }

                }
                catch (Exception eX)
                {
                    MessageBox.Show(eX.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs after every exit, including the early returns above, so the bar, label,
                    // cursor and button always end in their idle state.
                    progressBar1.Value = 100;
                    progressBar1.Visible = false;
                    Application.DoEvents();
                    lblStatus.Text = "";
                    GC.Collect();
                    btnPaperReturn.Enabled = true;
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Rebuilds the quarter list, and for challans the TDS section codes, whenever the form
        /// number changes. With no selection (-1) only the code list is cleared.
        /// </summary>
        private void cmbFormNo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFormNo1.SelectedIndex == -1)
            {
                cmbTDSCode.DataSource = null;
            }
            else
            {
                // For an annexure of Form 24Q the quarter list is replaced by the single value Q4.
                // The return skips the normal quarter load and the challan code load.
                if (optPaperReturnAnnexure.Checked)
                {
                    if (cmbFormNo1.Text == "24Q")
                    {
                        cmbQuarter1.DataSource = null;
                        cmbQuarter1.Items.Add("Q4");
                        return;
                    }
                }

                // Quarters come from LoadQuarter for the current year, form and the shared
                // strProductName. SelectedIndex -1 leaves no quarter chosen, so the quarter check
                // in btnPaperReturn_Click still applies.
                cmbQuarter1.DataSource = LoadQuarter(cmbFY1.Text.ToString(), cmbFormNo1.Text.ToString(), strProductName);
                cmbQuarter1.SelectedIndex = -1;

                if (optChallan.Checked)
                {
                    // Takes the SectionCodes of active MasterConfig rows ("TRUE" in any letter
                    // case) that match product, form and year. Distinct then SingleOrDefault
                    // throws InvalidOperationException if the matching rows hold more than one
                    // different value.
                    string strCodes = dsConfig.Tables["MasterConfig"].AsEnumerable().Where(s => s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName && s.Field<string>("FormNo") == cmbFormNo1.Text && s.Field<string>("FinYear") == cmbFY1.Text).Select(s => s.Field<string>("SectionCodes")).Distinct().SingleOrDefault();
                    string[] strArray;
                    // SectionCodes is a comma-separated list; each part becomes one entry in
                    // cmbTDSCode.
                    strArray = strCodes.Split(',');
                    cmbTDSCode.DataSource = strArray;
                    cmbTDSCode.SelectedIndex = -1;
                }
            }
        }

        private void optForm27D_CheckedChanged(object sender, EventArgs e)
        {
            SetControls();
        }

        private void lnkJavaDwnld_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a web address hands it to the system's default handler.
            Process.Start("http://downloads.example/Resources/jre6.zip");
        }

        private void btnBrowseZIP_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "ZIP File (*.zip)|*.zip";
            openDialog.ShowDialog();
            txtZIPFile.Text = openDialog.FileName;
        }

        private void btnBrowseTracesExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = SelectExcelSheet();
            openDialog.ShowDialog();
            txtTracesExcelFile.Text = openDialog.FileName;
        }

        private void optTraces16A_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableDisableTracesControl();
        }

        /// <summary>
        /// Clears every Traces input on each toggle, so values typed for one form do not carry into
        /// the other. Form 16A needs a quarter but no spreadsheet or print date. Form 16 needs a
        /// spreadsheet and print date, and its quarter is fixed.
        /// </summary>
        private void EnableDisableTracesControl()
        {
            cmbTracesQuarter.Text = null;
            cmbFYTraces.Text = null;
            txtZIPFile.Text = "";
            txtTracesExcelFile.Text = "";
            txtTAN.Text = "";
            chkFirstPage.Checked = false;
            

            if (optTraces16A.Checked)
            {
                btnBrowseTracesExcel.Enabled = false;
                lblSelectTracesExcel.Enabled = false;
                cmbTracesQuarter.Enabled = true;
                lblTracesQtr.Enabled = true;

                lblPrintDateTraces.Visible = false;
                dtpPrintDateTraces.Visible = false;
            }
            else if (optTraces16.Checked)
            {
                btnBrowseTracesExcel.Enabled = true;
                lblSelectTracesExcel.Enabled = true;
                cmbTracesQuarter.Enabled = false;
                lblTracesQtr.Enabled = false;

                lblPrintDateTraces.Visible = true;
                dtpPrintDateTraces.Visible = true;
            }
        }

        /// <summary>
        /// Checks the inputs and the two helper files, then exports Form 16 (from a validated
        /// spreadsheet plus the ZIP) or Form 16A (from the ZIP and a quarter). Afterwards it either
        /// runs DSLite on the result or offers to open the output folder.
        /// </summary>
        private void btnExportReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbFYTraces.Text == "")
                {
                    MessageBox.Show("Select Financial Year ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbFYTraces.Focus();
                    return;
                }
                // TAN must be exactly 10 characters; its content is not checked here.
                if (txtTAN.Text == "" || txtTAN.Text.Length != 10)
                {
                    MessageBox.Show("Enter valid TAN Number", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtTAN.Focus();
                    return;
                }
                if (cmbTracesQuarter.Text == "" && optTraces16A.Checked)
                {
                    MessageBox.Show("Select Quarter", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbTracesQuarter.Focus();
                    return;
                }
                if (txtTracesExcelFile.Text == "" && optTraces16.Checked)
                {
                    MessageBox.Show("Select Excel File", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtZIPFile.Text == "")
                {
                    MessageBox.Show("Select ZIP File ", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtZIPFile.Focus();
                    return;
                }
                // strTracesJARName and strMergeUtility must both exist in the application path,
                // because they are passed by name to the Print methods.
                if (!File.Exists(Path.Combine(strApplicationPath, strTracesJARName)))
                {
                    MessageBox.Show("Traces JAR file is missing.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!File.Exists(Path.Combine(strApplicationPath, strMergeUtility)))
                {
                    MessageBox.Show("File Merging utility is missing.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            string strPrintDate = dtpPrintDateTraces.Text.ToString();
            Cursor = Cursors.WaitCursor;
            btnExportReport.Enabled = false;
            string strZIPFilePath = txtZIPFile.Text;
            string strFinYear = cmbFYTraces.Text;
            // Keeps characters 0 to 4 and 7 to 8, so a nine-character year like 1111-2222 becomes
            // 1111-22. This short form is used only for schema loading and validation. A shorter
            // year string throws ArgumentOutOfRangeException, which the catch below shows.
            string strFinYearTraces = string.Concat(strFinYear.Substring(0, 5), strFinYear.Substring(7, 2));
            bool blnPrepareGroupById = chkFirstPage.Checked;
            string strDeductorTAN = txtTAN.Text;
            bool blnExportDone = false;
            string strErrorMsgTraces = "";
            eTDSWizard.PrintModule.Print printObj = new eTDSWizard.PrintModule.Print(strApplicationPath);
            string strOpenFinalFile = "N";
            string strFinalPath = "";
            // Form 16 runs the same load and validate pipeline as btnPaperReturn_Click, with the
            // fixed form TracesForm16, product PrintModule and quarter Q1.
            if (optTraces16.Checked)
            {
                bool IsChkedOnly = true;
                bool blnAllParts = true;
                string strFormNumber = "TracesForm16";
                string strProductNameNew = "PrintModule";
                    string strQuarter = "Q1";
                string strFileName = txtTracesExcelFile.Text;
                Hashtable htControlData = new Hashtable();
                DataSet dsData = null;
                DataTable dtValidations = null;
               
                    Cursor = Cursors.WaitCursor;
                    lblStatus.Text = "Read and Validate Excel Sheet";
                    progressBar1.Visible = true;
                    progressBar1.Maximum = 100;
                    lblStatus.Visible = true;
                    progressBar1.Value = 10;
                    Application.DoEvents();

                    #region "PutExcelDataIntoReqDatasetSchema"

                    eTDSWizard.GetExcelData.ToGetExcelData GetExcelDataObj = new eTDSWizard.GetExcelData.ToGetExcelData();
                    bool blnvalidatons = GetExcelDataObj.PutExcelDataIntoReqDatasetSchema(strProductNameNew,
                        strFinYearTraces, strFormNumber, strQuarter, strFileName, ref dsData, ref htControlData, ref strErrorMsgTraces);
                    if (blnvalidatons)
                    {
                        progressBar1.Value = 40;
                        lblStatus.Text = "Validate Excel data";
                        Application.DoEvents();

                        #region "PerformValidations"

                        eTdsWizard.DataValidation.DataValidation DataValidationObj = new eTdsWizard.DataValidation.DataValidation(strProductNameNew, strFinYearTraces, strQuarter, strFormNumber, strApplicationPath);
                        Boolean blnExcelError = false;
                        bool blnValidations = DataValidationObj.Validate(dsData, strFileName, ref dtValidations, ref blnExcelError, ref strErrorMsgTraces);
                        // Same rule as in the print path: a non-empty message means validation
                        // itself failed, and the throw routes it to the catch.
                        if (strErrorMsgTraces != "") throw new ApplicationException(strErrorMsgTraces);
                        if (!blnValidations)
                        {
                            if (blnExcelError)
                            {
                                Process.Start(Path.Combine(strApplicationPath, "StaticErrors.txt"));
                            }
                            else if (DialogResult.Yes == MessageBox.Show("Do you wish to launch Excel file to view errors/warnings?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                Process.Start(strFileName);
                            }
                            btnExportReport.Enabled = true;
                            progressBar1.Visible = false;
                            lblStatus.Text = "";
                            Cursor = Cursors.Default;
                            return;
                        }
                        progressBar1.Value = 70;
                        lblStatus.Text = "Exporting Started";
                        Application.DoEvents();
                        // GeneratingForm16 gets the full year, not strFinYearTraces, along with
                        // the ZIP, TAN, group-by-id flag, helper names and print date. Errors come
                        // back through strErrorMsgTraces.
                        blnExportDone = printObj.GeneratingForm16(dsData, strZIPFilePath, strDeductorTAN, strFinYear, blnPrepareGroupById, IsChkedOnly, blnAllParts, strProductNameNew,
                            strFormNumber, strQuarter, strFileName, strOpenFinalFile, strTracesJARName, strMergeUtility,
                           "", strPrintDate, ref strErrorMsgTraces);
                       // Output lands under the application path in a folder named TAN_year; for
                       // example TAN X and year Y give <app>\X_Y.
                       strFinalPath =strApplicationPath + "\\" + strDeductorTAN + "_" + strFinYear;
                        #endregion
                    }

                    #endregion

                    else
                    {
                        if (strErrorMsgTraces == "") strErrorMsgTraces = "Error Occured.";
                        progressBar1.Value = 100;
                        lblStatus.Text = "";
                        Application.DoEvents();
                        MessageBox.Show(strErrorMsgTraces, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnExportReport.Enabled = true;
                        Cursor = Cursors.Default;
                        return;
                    }
                }
            else if (optTraces16A.Checked)
                {
                // Form 16A skips spreadsheet loading and works from the ZIP and the selected
                // quarter. Its output folder adds the quarter, for example <app>\X_Y\Q2.
                blnExportDone = printObj.GeneratingTracesForm16A(strZIPFilePath, strDeductorTAN, strFinYear, blnPrepareGroupById,
                   strOpenFinalFile, strTracesJARName, strMergeUtility, cmbTracesQuarter.Text, ref strErrorMsgTraces);

                strFinalPath = strApplicationPath + "\\" + strDeductorTAN + "_" + strFinYear + "\\" + cmbTracesQuarter.Text ;
                }
                if (blnExportDone)
                {
                    // When chkFirstPage was checked (passed as blnPrepareGroupById), a named
                    // subfolder is appended and DSLite is run on it. For Form 16A with TAN X and
                    // year Y this gives <app>\X_Y\Q2\X_Y_Final16A.
                    if (chkFirstPage.Checked)
                    {
                        MessageBox.Show("Successfully Exported.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (optTraces16A.Checked)
                        {
                            strFinalPath = strFinalPath + "\\" + strDeductorTAN + "_" + strFinYear + "_Final16A";
                        }
                        else
                        {
                            strFinalPath = strFinalPath + "\\" + strDeductorTAN + "_" + strFinYear + "_Form16";
                        }
                        DSLite(strFinalPath);
                    }
                    else
                    {
                        if (DialogResult.Yes == MessageBox.Show("Successfully Exported. Do you want to open Path?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            Process.Start(strFinalPath);
                        }
                    }
                }
                else
                {
                    // A failed export with an empty message shows nothing.
                    if (strErrorMsgTraces != "")
                    {
                        MessageBox.Show(strErrorMsgTraces, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show(eX.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the idle state after every exit, including the validation returns
                // above.
                Cursor = Cursors.Default;
                GC.Collect();
                btnExportReport.Enabled = true;
                progressBar1.Visible = false;
                lblStatus.Text = "";
                Application.DoEvents();
            }
        }
    }
}
#endregion

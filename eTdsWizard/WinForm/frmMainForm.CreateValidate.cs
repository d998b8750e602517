/*
 * Drives the main form's create-and-validate workflow for TDS return files. Year and form choices
 * are filled by filtering the MasterConfig table in dsConfig by ProductName, FinYear, FormNo and
 * an Active flag of "TRUE", and they store sample, template, section and FVU version details in
 * form fields. The create button reads and validates an Excel sheet, or an .xls converted from a
 * CTF upload, and writes the text file. The validate button runs the JAR-based check and files the
 * results. btnCreateeTds_Click must succeed before btnValidateeTds_Click, because it sets
 * createFile, strFolderName, strFileName, strFinalcontrolSheet, strControlSheetName, strTAN,
 * strCompanyName and blnIsCSIMandatory, which validation then reads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using eTdsWizard;
using eTdsWizard.CreateTextFile;
using eTdsWizard.DataValidation;
using System.Diagnostics;

namespace eTDSWizard.WinForm
{
    public partial class frmMainForm : Form
    {
        #region Methods

        /// <summary>
        /// Returns the distinct non-empty form numbers of active MasterConfig rows for the given
        /// year and product, with Active matched regardless of letter case. It returns null, not an
        /// empty list, when selectedYear is empty or when the query throws; in the latter case the
        /// exception message is shown first.
        /// </summary>
        public IEnumerable<string> LoadFormType(string selectedYear, string strProductName)
        {
            IEnumerable<string> FormNoList = null;
            if (selectedYear != "")
            {
                try
                {
                    // ToList runs the query inside the try, so a failure on any row is caught here
                    // rather than later, when the combo box enumerates the result.
                    FormNoList = (from s in dsConfig.Tables["MasterConfig"].AsEnumerable()
                                    where s.Field<string>("FormNo") != null &&
                                    s.Field<string>("FormNo") != "" && s.Field<string>("ProductName") == strProductName &&
                                    s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("FinYear") == selectedYear.ToString()
                                  select s.Field<string>("FormNo")).Distinct().ToList();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return FormNoList;
        }
        /// <summary>
        /// Builds the list of quarters whose column holds "Y" in the active MasterConfig row for
        /// the year, form and product. Returns an empty list, never null, when either selection is
        /// empty or nothing matches.
        /// </summary>
        public IEnumerable<string> LoadQuarter(string selectedYear, string selectedFormNo, string strProductName)
        {
            List<string> QuarterList = new List<string>();
            if (selectedFormNo != "" && selectedYear != "")
            {
                try
                {
                    string[] strArrQuarterNames = { "Q1", "Q2", "Q3", "Q4" };
                    // CopyToDataTable throws when no rows match, so an unconfigured year and form
                    // shows that message and yields an empty list. Only Rows[0] is read below, so
                    // when several rows match, the first one decides.
                    DataTable dtSelected = dsConfig.Tables["MasterConfig"].AsEnumerable().Where(s => s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName
                                && s.Field<string>("FormNo") == selectedFormNo && s.Field<string>("FinYear") == selectedYear).CopyToDataTable();
                   
                    foreach (string quarterName in strArrQuarterNames)
                    {
                        // The comparison is exact and case-sensitive, so "y" leaves the quarter
                        // out. For a row with Q1=Y, Q2=N, Q3=Y and Q4=Y, the list is Q1, Q3, Q4,
                        // always in the fixed order of the array.
                        if (dtSelected.Rows[0][quarterName].ToString() == "Y")
                            QuarterList.Add(quarterName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return QuarterList;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Returns the OpenFileDialog filter. Both .xls and .xlsx are offered only when the running
        /// product code equals Program.streTds1LacProductCode; every other product is limited to
        /// .xls.
        /// </summary>
        public string SelectExcelSheet()
        {
            string excelFileName = "";
            if (Program.streTds1LacProductCode == Program.strCurrentApplicationProductCode)
            {
                excelFileName = "Excel File (*.xls)|*.xls|Excel File (*.xlsx*)|*.xlsx*";
            }
            else
            {
                excelFileName = "Excel File (*.xls)|*.xls";
            }
            return excelFileName;
        }

        /// <summary>
        /// The dialog result is not checked. A cancelled dialog leaves FileName empty, which clears
        /// txtExcelFilePath, so btnCreateeTds_Click asks for a file again.
        /// </summary>
        private void btnBrowseExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ExcelFile = new OpenFileDialog();
            ExcelFile.Filter = SelectExcelSheet();
            ExcelFile.ShowDialog();
            txtExcelFilePath.Text = ExcelFile.FileName;
        }
        /// <summary>
        /// Resets strProductName, then either clears the year-dependent labels or loads the form
        /// list, assessment year and FVU version for the chosen year.
        /// </summary>
        private void cmbFY_SelectedIndexChanged(object sender, EventArgs e)
        {
            strProductName = "eTdsWizard";
            if (cmbFY.SelectedIndex == -1 || cmbFY.Text == "")
            {
                txtAY.Text = "";
                lblFVUVersion.Text = "";
                lblSection.Text = "";
            }
            else
            {
                // Rebinding the form list and then setting SelectedIndex to -1 leaves no form
                // chosen, so the user must pick one before quarters, sample and template paths
                // load.
                cmbFormNo.DataSource = LoadFormType(cmbFY.Text.ToString(), strProductName);

                // The assessment year below is the financial year shifted by one and expects
                // YYYY-YY text. For "2023-24", characters 0-3 give 2023+1=2024 and characters 5-6
                // give 24+1=25, formatted to two digits, so txtAY shows "2024-25".
                cmbFormNo.SelectedIndex = -1;
                // To Show Assessment year
                txtAY.Text = Convert.ToString(Convert.ToInt16(cmbFY.Text.Substring(0, 4)) + 1) + "-" + (Convert.ToInt16(cmbFY.Text.Substring(5, 2)) + 1).ToString("00");
                // Getting configuration sheet name from version selected financial year
                string strConfigSheet = (from s in dsConfig.Tables["MasterConfig"].AsEnumerable()
                                         where s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName
                                             && s.Field<string>("FinYear") == cmbFY.Text
                                         select s.Field<string>("ValidJARConfigNAme")).Distinct().SingleOrDefault();
                // SingleOrDefault in the query above throws if active rows for the year carry
                // different ValidJARConfigNAme values, and gives null when none match. The loaded
                // config table is disposed once GetLatestFVUVersion has set strValidFVUVersion,
                // which the label then shows.
                using (DataTable dtConfig = loadConfigFiles.LoadingConfigFiles(strConfigSheet))
                {
                    // Getting valid FVU version for the selected financial year
                    strValidFVUVersion = GetLatestFVUVersion(dtConfig, cmbFY.Text);
                    lblFVUVersion.Text = "FVU Version : " + strValidFVUVersion;
                }
            }
        }

        /// <summary>
        /// Clearing the form selection empties every sample, template and description field, so the
        /// launch links report that nothing is selected. Choosing a form reloads the quarters, file
        /// locations, description and section codes.
        /// </summary>
        private void cmbFormNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            strProductName = "eTdsWizard";
            if (cmbFormNo.SelectedIndex == -1)
            {
                strTemplatePath = "";
                strSamplePath = "";
                strTemplateFileName = "";
                strSampleFileName = "";
                strSampleNilPath = "";
                strSampleNilTemplate = "";
                strFormDesc = "";
                lblFormDesc.Text = strFormDesc;
                lblSection.Text = "";

            }
            else
            {
                // The quarter list is bound first, so GetSampleAndTemplateName receives whatever
                // quarter text the combo holds right after binding. The selection is cleared a few
                // lines later so the user picks the quarter explicitly. Every ref argument is
                // written back into the fields the sample and template links use.
                cmbQuarter.DataSource = LoadQuarter(cmbFY.Text.ToString(), cmbFormNo.Text.ToString(), strProductName);
                loadConfigFiles.GetSampleAndTemplateName(strProductName, strApplicationPath, dsConfig.Tables["MasterConfig"], blnIsXLXSLicensed,
                    cmbFY.Text, cmbFormNo.Text, cmbQuarter.Text, ref strTemplatePath, ref strTemplateFileName, ref strSamplePath, ref strSampleFileName,
                    ref strSampleNilPath, ref strSampleNilTemplate, ref strFormDesc);
                lblFormDesc.Text = strFormDesc;
                cmbQuarter.SelectedIndex = -1;

                // Getting configuration sheet name from version selected financial year
                string strSectionCodes = (from s in dsConfig.Tables["MasterConfig"].AsEnumerable()
                                         where s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName
                                             && s.Field<string>("FormNo") == cmbFormNo.Text && s.Field<string>("FinYear") == cmbFY.Text
                                         select s.Field<string>("SectionCodes")).Distinct().SingleOrDefault();
                // SingleOrDefault gives null when no row matches, which leaves the label as
                // "Sections : " with nothing after it. It throws if matching rows list different
                // section codes.
                lblSection.Text = "Sections : " + strSectionCodes;
            }
        }
        /// <summary>
        /// Resets every output field from the previous run, then checks the inputs in order: Excel
        /// path, year, form, quarter, and whether the sheet is locked. It stops at the first
        /// failure with a message, focusing the missing field where there is one. Only when all
        /// checks pass does it read, validate and write the text file.
        /// </summary>
        private void btnCreateeTds_Click(object sender, EventArgs e)
        {
            strProductName = "eTdsWizard";
            strErrorMessage = "";
            strSelectedYear = cmbFY.Text;
            strSelectedFormNo = cmbFormNo.Text;
            strSelectedQuarter = cmbQuarter.Text;
            strExcelPath = txtExcelFilePath.Text;
            strCompanyName = "";
            strTAN = "";
            strPAN = "";
            strDeductorType = "";
            strFolderName = "";
            strFileName = "";
            strResponseFile = "";
            strErrorFile = "";
            strForm27AFile = "";
            strControlSheetName = "";
            strFinalcontrolSheet = "";
            // isValidated and blnIsCSIMandatory go back to false and the DNF controls are
            // disabled, so results of an earlier run are not offered for this one.
            isValidated = false;
            blnIsCSIMandatory = false;
            txtCSIFile.Text = "";
            btnDNF.Enabled = false;
            lblDNF.Enabled = false;
            lblDNF.Visible = false;
            if (txtExcelFilePath.Text == "")
            {
                MessageBox.Show("Select Excel File", strMessageboxHeading, MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
            }
            else if (cmbFY.Text == "")
            {
                MessageBox.Show("Select Financial Year ", strMessageboxHeading, MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                cmbFY.Focus();
            }
            else if (cmbFormNo.Text == "")
            {
                MessageBox.Show("Select Form No ", strMessageboxHeading, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                cmbFormNo.Focus();
            }
            else if (cmbQuarter.Text == "")
            {
                MessageBox.Show("Select Quarter ", strMessageboxHeading, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                cmbQuarter.Focus();
            }
            else if (commonModule.FileInUse(txtExcelFilePath.Text) == true)
            {
                MessageBox.Show("Selected Excel file is in use.", strMessageboxHeading, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                #region Check Control Sheet File Exists
                // FVU Validation need to check whether the control sheet is open or not.
                if (File.Exists(Path.Combine(strApplicationPath, "ControlSheet.xls")))
                {
                    // ControlSheet.xls in the application folder is checked only if it exists.
                    // When another program holds it open, the run stops before any controls are
                    // disabled and before the try/finally below.
                    if (commonModule.FileInUse(Path.Combine(strApplicationPath, "ControlSheet.xls")) == true)
                    {
                        MessageBox.Show(Path.Combine(strApplicationPath, "ControlSheet.xls") + " file is in use. Close this file and try again.");
                        return;
                    }
                }
                #endregion
                // Every exit from here passes through finally, including early returns and thrown
                // validation errors; finally hides the progress bar and re-enables btnCreateeTds.
                try
                {
                    // Collect the information and validation status while doing validations at forms.
                    Hashtable htControlData = new Hashtable();
                    DataSet dsData = null;
                    DataTable dtError = null;

                    // Inputs stay disabled while the sheet is processed. grpDesc is switched back
                    // on only after the text file is written successfully.
                    ControlEnableDisable(false); // Disable the controls while in process
                    grpDesc.Enabled = false;
                    btnCreateeTds.Enabled = false;

                    this.Cursor = Cursors.WaitCursor;

                    // Read Excel File into Dataset.
                    lblStatus.Text = "Read and Validate Excel Sheet";
                    progressBar1.Visible = true;
                    progressBar1.Maximum = 100;
                    lblStatus.Visible = true;
                    progressBar1.Value = 10;
                    // DoEvents lets the label and progress bar repaint during the long synchronous
                    // work on the UI thread.
                    Application.DoEvents();
                    // A CTF upload is recognised when the extension is exactly ".xlsx" and the
                    // path contains "SC-". Conversion also requires Program.binNote.Binding to
                    // include the current product code and intDaysRemain to be zero or more.
                    isFileUploaded = (Path.GetExtension(txtExcelFilePath.Text.ToString()) == ".xlsx");
                    isCTFFileUploaded = txtExcelFilePath.Text.ToString().Contains("SC-");
                    //Convert CTF Json into XLS format
                    if (isFileUploaded && isCTFFileUploaded
                        && Program.binNote.Binding.Contains(Program.strCurrentApplicationProductCode) && (Program.intDaysRemain > -1))
                    {
                        string sourceJsonPath = txtExcelFilePath.Text.ToString();
                        string sourceDir = sourceJsonPath.Replace(Path.GetFileName(txtExcelFilePath.Text.ToString()), "");
                        // strCompanyName was reset to empty above, so the output folder is a
                        // Controlsheet subfolder of the source folder. strExcelPath is redirected
                        // to an .xls with the same base name there, and everything after this
                        // reads that converted file.
                        string destDir = sourceDir + "\\" + strCompanyName + "Controlsheet\\";
                        strExcelPath = destDir + Path.GetFileNameWithoutExtension(txtExcelFilePath.Text.ToString()) + ".xls";
                        BuildController buildController = new BuildController(sourceJsonPath, sourceDir, destDir, strExcelPath);
                        buildController.WriteExcel();
                    }
                    // When no file exists at strExcelPath, including when conversion wrote
                    // nothing, the else branch reports an invalid sheet.
                    if (File.Exists(strExcelPath))
                    { 
                    eTDSWizard.GetExcelData.ToGetExcelData excelData = new eTDSWizard.GetExcelData.ToGetExcelData();
                    // Fills dsData with the sheet in the schema for this year, form and quarter.
                    // It also fills htControlData with header values such as @CompanyName and
                    // @TAN, which are read further down. A false result carries its reason in
                    // strErrorMessage.
                    bool boolResult = excelData.PutExcelDataIntoReqDatasetSchema(strProductName, strSelectedYear, strSelectedFormNo, strSelectedQuarter, strExcelPath, ref dsData, ref htControlData, ref strErrorMessage);
                    if (boolResult)
                    {
                        #region Data Validation
                        progressBar1.Value = 40;
                        lblStatus.Text = "Validate Excel data";
                        Application.DoEvents();
                        //Process the records

                        DataValidation ObjDataValidation = new DataValidation(strProductName, strSelectedYear, strSelectedQuarter, strSelectedFormNo, strApplicationPath);

                        // Validate fills dtError, sets blnIsCTFFile and returns false on data
                        // errors. A non-empty strErrorMessage is turned into an exception so the
                        // catch shows all the messages in one box.
                        bool blnValidations = ObjDataValidation.Validate(dsData, strExcelPath, ref dtError,ref blnIsCTFFile, ref strErrorMessage);
                        // Display all the validation errors at once during processing
                        if(strErrorMessage != "")
                            throw new ApplicationException(strErrorMessage);

                        if (blnValidations == false)
                        {
                            // For CTF input, StaticErrors.txt from the application folder is
                            // opened directly. Otherwise the user is offered the Excel sheet,
                            // which the prompt says holds the errors and warnings.
                            if (blnIsCTFFile == true)
                            {
                                Process.Start(Path.Combine(strApplicationPath, "StaticErrors.txt"));
                            }
                            // Prompt to launch excel file to show errors
                            else if (DialogResult.Yes == MessageBox.Show("Do you wish to launch Excel file to view errors/warnings?", strMessageboxHeading, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                Process.Start(strExcelPath);
                            }
                            btnCreateeTds.Enabled = true;
                            progressBar1.Visible = false;
                            lblStatus.Text = "";
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        #endregion
                        {

                            // Remembers the last run. FileMode.Create overwrites strLastFilePath
                            // with four lines: year, form number, quarter and Excel path, for
                            // example 2023-24, 24Q, Q1 and the sheet location.
                            using (FileStream fs = new FileStream(strLastFilePath, FileMode.Create))
                            {
                                // wrap it with a StreamWriter
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    strLastFile = strSelectedYear;
                                    strLastFile = strLastFile + System.Environment.NewLine + strSelectedFormNo;
                                    strLastFile = strLastFile + System.Environment.NewLine + strSelectedQuarter;
                                    strLastFile = strLastFile + System.Environment.NewLine + strExcelPath;
                                    sw.WriteLine(strLastFile);
                                    sw.Flush();
                                    sw.Close();
                                }
                                fs.Close();
                            }

                        }
                        //Demo mode
                        if (Program.blnIsDemoVersion)
                        {
                            // Demo mode needs the demo text file, control sheet and CSI file, and
                            // stops with a message if any is missing. Otherwise CreateDemoFile
                            // runs and createFile is built for the demo year, form and quarter
                            // instead of the user's choices. No control totals are computed on
                            // this path.
                            MessageBox.Show("Demo Version.... Sample eTds file will get created.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            progressBar1.Value = 70;
                            lblStatus.Text = "Create Text File";
                            Application.DoEvents();
                            if (File.Exists(Path.Combine(strDemoTextFilePath, strDemoSysFileName)) == false)
                            {
                                MessageBox.Show("Unable to proceed!.Required File for Demo Version is missing.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            else if (File.Exists(strDemoControlSheetName) == false)
                            {
                                MessageBox.Show("Unable to proceed!.Required File for Demo Version is missing.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            else if (File.Exists(strDemoCSIFile) == false)
                            {
                                MessageBox.Show("Unable to proceed!.Required File for Demo Version is missing.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            CreateDemoFile();
                            createFile = new CreateeTDSFile(strProductName, strApplicationPath, strDemoFinYear, strDemoFormNo, strDemoCompanyQuarter);
                            progressBar1.Value = 100;
                            Application.DoEvents();
                            return;
                        }
                        progressBar1.Value = 70;
                        lblStatus.Text = "Create Text File";
                        Application.DoEvents();
                        // CreateControlTotal reports the path of the generated control sheet
                        // through strControlSheetName, which btnValidateeTds_Click later copies
                        // into the output folder.
                        ObjDataValidation.CreateControlTotal(dsData, htControlData, out strControlSheetName);
                        createFile = new CreateeTDSFile(strProductName, strApplicationPath, strSelectedYear, strSelectedFormNo, strSelectedQuarter);
                        // The output names share one stem: "Frm" for form numbers shorter than
                        // four characters, else "Form", then the form number without its last
                        // character, then the quarter. For "24Q" and "Q1" the stem is Frm24Q1,
                        // giving Frm24Q1.txt, Frm24Q1_ControlSheet.xls, Frm24Q1err.html and
                        // Frm24Q1.html; for "27EQ" and "Q3" it is Form27EQ3.
                        string strPrifix = "Form";
                        if (strSelectedFormNo.Length < 4) strPrifix = "Frm";
                        // Both values come from htControlData. A missing key makes ToString throw,
                        // and the catch reports it.
                        strCompanyName = htControlData["@CompanyName"].ToString();
                        strTAN = htControlData["@TAN"].ToString();
                        // The folder is the application path, then the company name and year
                        // joined after each passes through ReplaceSpecChar with the listed
                        // characters and an empty replacement, then the form number.
                        strFolderName = Path.Combine(strApplicationPath, createFile.ReplaceSpecChar(strCompanyName, "\\/:*?\"<>| ", "") + createFile.ReplaceSpecChar(strSelectedYear, "-", ""), strSelectedFormNo);
                        strFinalcontrolSheet = strPrifix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + "_ControlSheet.xls";
                        strFileName = strPrifix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + ".txt";
                        // TDS and DDT certificate forms get a Cert_ prefix on the text file name
                        // only; the other file names keep the plain stem.
                        if (commonModule.IsTDSCertificate(strSelectedFormNo)) strFileName = "Cert_" + strFileName;
                        if (commonModule.IsDDTCertificate(strSelectedFormNo)) strFileName = "Cert_" + strFileName;
                        // The Form 27A name embeds the TAN, form, quarter and year without
                        // hyphens. Form 24Q, quarter Q1 and year 2023-24 give
                        // 27A_<TAN>_24Q_Q1_202324.pdf.
                        strForm27AFile = "27A_" + strTAN + "_" + strSelectedFormNo + "_" + strSelectedQuarter + "_" + strSelectedYear.Replace("-", "") + ".pdf";
                        strErrorFile = strPrifix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + "err.html";
                        strResponseFile = strPrifix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + ".html";
                        // Outputs from an earlier run of the same form and quarter are removed
                        // first. The pattern Frm24Q1* catches the text, HTML and control sheet
                        // files, while the 27A PDF starts with 27A_ and is deleted separately.
                        if (System.IO.Directory.Exists(strFolderName))
                        {
                            IEnumerable<string> files = Directory.GetFiles(strFolderName, strPrifix + strSelectedFormNo.Substring(0, strSelectedFormNo.Length - 1) + strSelectedQuarter + "*").ToList();
                            foreach (var item in files)
                            {
                                File.Delete(item.ToString());
                            }
                            if (File.Exists(Path.Combine(strFolderName, strForm27AFile)))
                            {
                                File.Delete(Path.Combine(strFolderName, strForm27AFile));
                            }
                        }
                        // On success, strErrorMessage holds the message shown to the user, with
                        // any backup-path warnings appended; on failure it holds the error.
                        bool blnTextFileStatus = createFile.CreateFinalTextFile(dsData, "^", strFolderName, strFileName, out strErrorMessage);
                        progressBar1.Value = 100;
                        Application.DoEvents();
                        if (blnTextFileStatus)
                        {
                            // The backup path is only checked here to warn the user. The copy
                            // itself happens after a successful validation, in
                            // btnValidateeTds_Click.
                            if (txtAutoBackUpPath.Text == "")
                            {
                                strErrorMessage = strErrorMessage + System.Environment.NewLine + " >> If you want your FVU files to be Auto backed up, make sure you have set Auto-back up path from 'Parameter' tab.";
                            }
                            else if (!Directory.Exists(txtAutoBackUpPath.Text))
                            {
                                strErrorMessage = strErrorMessage + System.Environment.NewLine + " >> The path and folder selected to have Auto back up does not exists, make sure you have set Auto-back up path from 'Parameter' tab.";
                            }
                            MessageBox.Show(strErrorMessage, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            #region Enable Control Disable Control
                            // CheckCSIMandatory decides from the BookEntryFlag and
                            // NILChallanIndicator columns of ChallanDetails whether a CSI file is
                            // required. The CSI controls are enabled to match, and the CSI path is
                            // cleared in both cases so a file picked for an earlier run is not
                            // reused.
                            blnIsCSIMandatory = createFile.CheckCSIMandatory(dsData.Tables["ChallanDetails"], "BookEntryFlag", "NILChallanIndicator");
                            grpDesc.Enabled = true;
                            if (blnIsCSIMandatory)
                            {
                                lblSelectCSI.Enabled = true;
                                txtCSIFile.Text = "";
                                btnBrowseCSI.Enabled = true;
                                btnDownloadCSI.Enabled = true;
                            }
                            else
                            {
                                lblSelectCSI.Enabled = false;
                                txtCSIFile.Text = "";
                                btnBrowseCSI.Enabled = false;
                                btnDownloadCSI.Enabled = false;
                            }
                            #endregion
                        }
                        else
                        {
                            MessageBox.Show(strErrorMessage, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        btnCreateeTds.Enabled = true;
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else
                    {
                        // A failed read with no message still shows a generic one. The message is
                        // logged together with this class and method name.
                        if (strErrorMessage == "") strErrorMessage = "Error Occured.";
                        progressBar1.Value = 100;
                        lblStatus.Text = "";
                        Application.DoEvents();
                        MessageBox.Show(strErrorMessage, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        eTdsWizard.ErrorTracing.Logger.WriteLog(strErrorMessage + " " + MethodBase.GetCurrentMethod().DeclaringType.FullName.ToString() + " " + MethodBase.GetCurrentMethod().Name.ToString() + "()");
                        btnCreateeTds.Enabled = true;
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                    else
                    {
                        // Reached when strExcelPath does not exist, for example when CTF
                        // conversion produced no .xls.
                        MessageBox.Show("Invalid Excel Sheet", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        progressBar1.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs after every return inside the try, so the progress bar, status label,
                    // create button and cursor are restored on all paths.
                    progressBar1.Value = 100;
                    progressBar1.Visible = false;
                    Application.DoEvents();
                    lblStatus.Text = "";
                    GC.Collect();
                    btnCreateeTds.Enabled = true;
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Runs the FVU check on the text file made by the last btnCreateeTds_Click, using
        /// createFile, strFolderName, strFileName and the control sheet names it stored. A CSI file
        /// must be chosen when blnIsCSIMandatory is set; otherwise an empty CSI path is passed.
        /// </summary>
        private void btnValidateeTds_Click(object sender, EventArgs e)
        {
            try
            {
                string strValidateResult = "";
                string strCSIPath = "";
                if (blnIsCSIMandatory == true)
                {
                    // CSI mandatory then it should be selected
                    if (txtCSIFile.Text == "")
                    {
                        MessageBox.Show("Please select CSI file.", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    strCSIPath = txtCSIFile.Text;
                }
                else
                {
                    strCSIPath = "";
                }

                ControlEnableDisable(false);
                this.Cursor = Cursors.WaitCursor;
                btnValidateeTds.Enabled = false;
                // A non-empty strValidateResult means the check could not run at all, which
                // differs from the file failing validation. In that case the controls are
                // re-enabled and nothing is copied.
                createFile.ValidateWithJAR(strFolderName, strFileName, strCSIPath, out strValidateResult);
                if (strValidateResult != "")
                {
                    //display the reason why file validation not happened
                    MessageBox.Show(strValidateResult, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ControlEnableDisable(true);
                }
                else
                {
                    // Added for control-sheet is open or not. If excel file in open state, then the application cannot copy and replace
                    if (File.Exists(Path.Combine(strFolderName, strFinalcontrolSheet)))
                    {
                        // The copy below overwrites the final control sheet and would fail while
                        // the file is open elsewhere, so an open file stops here with a message.
                        if (commonModule.FileInUse(Path.Combine(strFolderName, strFinalcontrolSheet)) == true)
                        {
                            MessageBox.Show(Path.Combine(strFolderName, strFinalcontrolSheet) + " file is in use. Close this file and try again.");
                            ControlEnableDisable(true);
                            return;
                        }
                    }
                    // Copies the control sheet produced by CreateControlTotal into the output
                    // folder under the stem name, for example Frm24Q1_ControlSheet.xls, replacing
                    // any existing copy.
                    File.Copy(strControlSheetName, Path.Combine(strFolderName, strFinalcontrolSheet), true);

                    // FileSubmissionFolder receives the .fvu form of the text file name, for
                    // example Frm24Q1.fvu, and the FVU For Submission subfolder. Its result
                    // decides whether the response file or the error file links are offered.
                    isValidated = createFile.FileSubmissionFolder(strFolderName, strFileName.Replace(".txt", ".fvu"), strFolderName + "\\" + "FVU For Submission");
                    ControlEnableDisable(true);
                    if (isValidated == true)
                    {
                        // Auto backup and the usage logs are skipped in demo mode.
                        if (Program.blnIsDemoVersion == false)
                        {
                            #region Auto Backup
                            // Auto Backup should be done here
                            if (txtAutoBackUpPath.Text != "")
                            {
                                // The backup folder is named <TAN>_<year>_<quarter> under the
                                // backup path, built from the combo boxes' current text, for
                                // example <TAN>_2023-24_Q1. An FVU For Submission subfolder is
                                // created with it when the folder is new.
                                if (System.IO.Directory.Exists(txtAutoBackUpPath.Text))
                                {
                                    // Create Direcoty based on TAN_FinancialYear_Quarter
                                    if (!Directory.Exists(txtAutoBackUpPath.Text + "\\" + strTAN + "_" + cmbFY.Text + "_" + cmbQuarter.Text))
                                    {
                                        Directory.CreateDirectory(txtAutoBackUpPath.Text + "\\" + strTAN + "_" + cmbFY.Text + "_" + cmbQuarter.Text);
                                        Directory.CreateDirectory(txtAutoBackUpPath.Text + "\\" + strTAN + "_" + cmbFY.Text + "_" + cmbQuarter.Text + "\\FVU For Submission");
                                    }

                                    //Get All Text and HTML Report files
                                    string[] resFile = System.IO.Directory.GetFiles(strFolderName);
                                    // Only top-level files of the output folder are copied here,
                                    // overwriting older copies; the submission subfolder is copied
                                    // separately below.
                                    foreach (string file in resFile)
                                    {
                                        File.Copy(file, (txtAutoBackUpPath.Text + "\\" + strTAN + "_" + cmbFY.Text + "_" + cmbQuarter.Text) + "\\" + System.IO.Path.GetFileName(file), true);
                                    }
                                    //Get All Text and HTML Report files from FVU For Submission
                                    string[] files = System.IO.Directory.GetFiles(strFolderName + "\\" + "FVU For Submission");
                                    foreach (string file in files)
                                    {
                                        File.Copy(file, (txtAutoBackUpPath.Text + "\\" + strTAN + "_" + cmbFY.Text + "_" + cmbQuarter.Text) + "\\" + "FVU For Submission" + "\\" + System.IO.Path.GetFileName(file), true);
                                    }
                                }
                            }
                            #endregion

                            #region Log generation with close format for Flock and Support
                            // Each log line is comma separated: timestamp, company name with
                            // commas removed so it stays one field, TAN, year, form number and
                            // quarter. The second log is written only when the file named by the
                            // FileName app setting already exists in the application folder.
                            commonModule.GenerateLog(strApplicationPath + "\\Interop.eTdsSuccess.dll", DateTime.Now.ToString() + ","
                               + strCompanyName.Replace(",", "") + "," + strTAN + "," + strSelectedYear + "," + strSelectedFormNo + ","
                               + strSelectedQuarter);

                            if (File.Exists(strApplicationPath + "\\" + System.Configuration.ConfigurationManager.AppSettings["FileName"]))
                            {
                                //Write a log
                                commonModule.GenerateLog(strApplicationPath + "\\" + System.Configuration.ConfigurationManager.AppSettings["FileName"], DateTime.Now.ToString() + ","
                                            + strCompanyName.Replace(",", "") + "," + strTAN + "," + strSelectedYear + "," + strSelectedFormNo + ","
                                            + strSelectedQuarter);
                            }
                            #endregion
                        }
                        // Success points the link at the response file and enables the DNF
                        // controls. Failure points it at the error file and disables the Form 27A
                        // link and panel.
                        lnkOpenErrorFile.Text = "Open Response File";
                        btnDNF.Enabled = true;
                        lblDNF.Enabled = true;
                        lblDNF.Visible = true;

                    }
                    else
                    {
                        lnkOpenErrorFile.Text = "Open Error File";
                        lnkOpen27A.Enabled = false;
                        pnlForm27A.Enabled = false;
                    }
                }
                btnValidateeTds.Enabled = true;
                this.Cursor = Cursors.Default;
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            finally
            {
                // Restores the validate button and cursor on every exit, including the early
                // returns and a shown exception.
                btnValidateeTds.Enabled = true;
                GC.Collect();
                this.Cursor = Cursors.Default;
            }

        }

        #region Label click
        /// <summary>
        /// Path.Combine of two empty strings is empty, so with no form chosen the user is asked to
        /// pick a year and form. With a path set, a missing file is reported instead of launched.
        /// </summary>
        private void lblLaunchSample_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if ((Path.Combine(strSamplePath, strSampleFileName)).Trim() != "")
            {
                if (File.Exists(Path.Combine(strSamplePath, strSampleFileName))) Process.Start((Path.Combine(strSamplePath, strSampleFileName)).Trim());
                else
                    MessageBox.Show(Path.Combine(strSamplePath, strSampleFileName) + " File not found", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                MessageBox.Show("Select Financial year and Form No ", strMessageboxHeading, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Works like the sample link, but for the template file; both paths are filled by
        /// GetSampleAndTemplateName when a form is chosen.
        /// </summary>
        private void lblLaunchTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if ((Path.Combine(strTemplatePath, strTemplateFileName)).Trim() != "")
            {
                if (File.Exists(Path.Combine(strTemplatePath, strTemplateFileName))) Process.Start((Path.Combine(strTemplatePath, strTemplateFileName)).Trim());
                else
                    MessageBox.Show(Path.Combine(strTemplatePath, strTemplateFileName) + " File not found", strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Select Financial year and Form No ", strMessageboxHeading, MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// As with the Excel browse, a cancelled dialog empties txtCSIFile, and
        /// btnValidateeTds_Click then rejects the run when a CSI file is required.
        /// </summary>
        private void btnBrowseCSI_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "CSI File (*.csi)|*.csi";
            openDialog.ShowDialog();
            txtCSIFile.Text = openDialog.FileName;
        }
        #endregion

        private void lnkFindeTds_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FindeTdsFile();
        }

        #region lnkOpen button click
        private void lnkOpen27A_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenForm27A();
        }

        /// <summary>
        /// The last validation labels this link either Open Response File or Open Error File.
        /// </summary>
        private void lnkOpenErrorFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenErrResponseFile();
        }
        #endregion

        #endregion


    }
}

using eTdsWizard.CreateTextFile;
using eTDSWizard.ConfigFiles;
using Microsoft.Win32;
using MiscTools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using SoftLicensingLib;

namespace eTDSWizard.WinForm
{
    public partial class frmMainForm : Form
    {

        #region ConstVariable

        DataSet dsConfig = new DataSet();
        LoadConfigFiles loadConfigFiles = new LoadConfigFiles();
        CommonModule commonModule = new CommonModule();
        private eTdsWizard.CreateTextFile.CreateeTDSFile createFile;
        private string strTemplatePath;
        private string strTemplateFileName;
        private string strSamplePath;
        private string strSampleFileName;
        private string strSampleNilPath;
        private string strSampleNilTemplate;
        private string strFormDesc;
        private string strCompanyName;
        private string strTAN;
        private string strPAN;
        private string strDeductorType;
        private string strFolderName;
        private string strFileName;
        private string strForm27AFile;
        private string strErrorFile;
        private string strResponseFile;
        private string strControlSheetName;
        private string strFinalcontrolSheet;
        private string strValidFVUVersion;
        private DataSet dsChallanPrint;

        private bool blnIsXLXSLicensed = false;
        string strErrorMessage = "";
        string strSelectedYear = "";
        string strSelectedFormNo = "";
        string strSelectedQuarter = "";
        string strExcelPath = "";
        string strCSIFilePath = "";

        string strApplicationPath = "C:\\eTds1718";
        string strProductName = "eTdsWizard";
        string strMessageboxHeading = "eTdsWizard";
        bool isValidated = false;
        bool isFileUploaded = false;
        bool isCTFFileUploaded = false;
        bool blnIsCTFFile = false;
        private bool blnIsCSIMandatory = false;
        string strTracesJARName = "TRACES-PDF-CONVERTERV1.4L.jar";
        string strMergeUtility = "pdftk.exe";

        string strParameterXML = "C:\\eTds1718\\Parameters.xml";

        string strBlogWebPath = "http://www.vendor.example/cms/NeweTdsblog.htm";

        string strDSLITEPath = Application.StartupPath + "\\DSLite.exe";
        string strReadFVUConsolPath = Application.StartupPath + "\\ReadFVUConsol.exe";
        string strLastFilePath = Application.StartupPath + "\\LastFile.txt";
        string strLastFile = "";
        string strUpgradeURL = "http://www.vendor.example//Downloads//eTDSUpgrade1718.exe";
        string strUpgradeURLCorrection = "http://www.vendor.example//Downloads//ExcelCorrection.exe";
        string strUpgradePath = Application.StartupPath + "\\Upgrade";
        string strDNFApplication = "C:\\eTdsDNF1718\\eTdsDNF1718.exe";
        string strDNFActivationKey = "C:\\eTdsDNF1718\\activation.dll";
        string strePaymentApplication = Application.StartupPath + "\\ePayment.exe";
        string strTempCSIFile = Application.StartupPath + "\\Temp_CsiDownload.htm";

        string strOltasChallanLink = "https://tin.tin.nsdl.com/oltas/index.html";
        string streTdsReleasenote = Application.StartupPath + "\\eTdsReleaseNotes.pdf";
        string strCorrectionReleasenote = Application.StartupPath + "\\Correction\\CorrectionReleaseNotes.pdf";

        WebBrowser wb = new WebBrowser();

        string strDemoCompanyName = "Demo Company Corporation";
        string strDemoCompanyTAN = "BLRT05604E";
        string strDemoTextFilePath = Application.StartupPath;
        string strDemoFormNo = "26Q";
        string strDemoFinYear = "2014-15";
        string strDemoCompanyQuarter = "Q3";
        string strDemoSysFileName = "DemoFVU.sys";
        string strDemoControlSheetName = Application.StartupPath + "\\DemoCS.sys";
        string strDemoCSIFile = Application.StartupPath + "\\DemoCSI.sys";

        #endregion

        #region Controls

        private IContainer components = null;
        private PictureBox pictureBox1;
        private GroupBox groupBox2;
        private TabControl tabControl1;
        private TabPage tbCreateeTds;
        private TabPage tbReadFiles;
        private TabPage tbPrint;
        private TabPage tbCorrection;
        private TabPage tbParameters;
        private TabPage tbUpgrade;
        private TabPage tbUsefulTool;
        private TabPage tbSupport;
        private TabPage tbLicense;
        internal GroupBox GroupBox7;
        internal GroupBox grpCreateXML;
        public Button btnCreateeTds;
        public Button btnBrowseExcel;
        internal TextBox txtExcelFilePath;
        internal Label lblExcelPath;
        internal GroupBox grpDesc;
        private LinkLabel lnkFindeTds;
        private LinkLabel lnkOpen27A;
        private LinkLabel lnkOpenControlSheet;
        internal Label lblSelectCSI;
        public Button btnValidateeTds;
        internal TextBox txtCSIFile;
        internal GroupBox groupBox3;
        internal GroupBox GroupBox9;
        internal Label lblFormDesc;
        internal TextBox txtAY;
        internal Label lblAssessmentYear;
        internal ComboBox cmbQuarter;
        internal Label lblQuarter;
        internal ComboBox cmbFormNo;
        internal Label lblFormNo;
        internal Label lblAY;
        internal ComboBox cmbFY;
        internal Label lblFVUVersion;
        public Button btnBrowseCSI;
        public Button btnClose;
        private TabControl tabControl2;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage12;
        private TabPage tabPage13;
        private TabPage tabPage14;
        private TabPage tabPage15;
        private RadioButton optReadJusti;
        private RadioButton optReadCorrection;
        private RadioButton optReadFVU;
        internal GroupBox grpReadFVU;
        public Button btnReadFile;
        public Button btnBrowseFVU;
        internal TextBox txtPath;
        internal Label label11;
        private LinkLabel lnkLaunchTemplate;
        private LinkLabel lnkLaunchSample;
        internal Label lblStatus;
        private ProgressBar progressBar1;
        public Button btnDNF;
        internal Label lblDNF;
        private Panel pnleTds;
        private Panel pnlcontrol;
        private Panel pnlForm27A;
        private Panel pnlResponse;
        private LinkLabel lnkOpenErrorFile;
        private LinkLabel lnkLaunchNILSample;
        public Button btnDownloadCSI;
        internal Label label5;
        internal Label label4;
        internal Label label3;
        internal Label label1;
        private TabControl tabControl3;
        private TabPage tbPaperPrint;
        internal GroupBox groupBox1;
        internal GroupBox groupBox6;
        private RadioButton optForm1612BA;
        private RadioButton optTDSStatement;
        private RadioButton optChallan;
        private RadioButton optPaperReturnAnnexure;
        private RadioButton optForm27D;
        private RadioButton optPaperReturn;
        internal GroupBox groupBox5;
        internal TextBox txtAY1;
        internal Label label12;
        internal ComboBox cmbQuarter1;
        internal Label label13;
        internal ComboBox cmbFormNo1;
        internal Label label14;
        internal Label label15;
        internal ComboBox cmbFY1;
        internal GroupBox groupBox8;
        public Button btnPaperReturn;
        public Button btnBrwsExcelPrint;
        internal TextBox txtExcelPathPrint;
        internal Label label16;
        private TabPage tbTracesPrint;
        internal GroupBox groupBox10;
        internal GroupBox groupBox11;
        private RadioButton optTraces16;
        private RadioButton optTraces16A;
        internal GroupBox groupBox12;
        public Button btnExportReport;
        public Button btnBrowseTracesExcel;
        internal TextBox txtTracesExcelFile;
        internal Label lblSelectTracesExcel;
        internal Label label8;
        public Button btnBrowseZIP;
        internal ComboBox cmbFYTraces;
        internal TextBox txtZIPFile;
        internal Label label17;
        internal GroupBox groupBox13;
        internal Label label23;
        internal Label label22;
        internal Label label21;
        internal Label label20;
        internal Label label19;
        internal Label label18;
        private LinkLabel lnkJavaDwnld;
        internal Label label7;
        internal Label label6;
        public Button btnCheckJava;
        private CheckBox chkFirstPage;
        internal TextBox txtTAN;
        internal Label label2;
        private WebBrowser wbTDSRateChart;
        private TabPage tabPage18;
        private WebBrowser wbTCSRateChart;
        private WebBrowser wbFilingDates;
        private WebBrowser wbFilingFees;
        public Button btnCorrectionLaunch;
        public Button btnReadCorrection;
        internal GroupBox grpReadCorrection;
        private TabPage tbLog;
        internal GroupBox groupBox4;
        private DataGridView dgLogs;
        private WebBrowser wbIncomeCalc;
        private WebBrowser wbTDSCalc;
        private WebBrowser wbUsefulLinks;
        private WebBrowser wbSupports;
        internal Label lblSection;
        internal ComboBox cmbTracesQuarter;
        internal Label lblTracesQtr;
        private GroupBox groupBox15;
        private Label label36;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label34;
        private Label label35;
        private Label label32;
        private Label label33;
        private Label label31;
        private Label label30;
        private Label label28;
        private Label label29;
        private Label label27;
        private GroupBox groupBox14;
        private Label label26;
        private Label label25;
        private Label label24;
        internal GroupBox grpReadJusti;
        internal Label label41;
        internal Label label40;
        internal GroupBox groupBox16;
        private GroupBox groupBox17;
        internal GroupBox groupBox19;
        internal GroupBox grpLicDetails;
        internal TextBox txtSerialNo;
        internal Label label48;
        internal TextBox txtProductCode;
        internal Label label47;
        internal TextBox txtProductKey;
        internal Label label46;
        internal TextBox txtRegKey;
        internal Label label43;
        internal TextBox txtRegEmail;
        internal TextBox txtDealerCode;
        internal TextBox txtCustCode;
        internal Label label42;
        internal Label label44;
        internal Label label45;
        private LinkLabel lnkCustLogin;
        internal GroupBox groupBox20;
        internal GroupBox groupBox21;
        private LinkLabel lblDownloadUpgrade;
        internal Label label57;
        internal Label label56;
        internal Label label55;
        internal Label label54;
        internal Label label49;
        internal GroupBox groupBox22;
        private LinkLabel lnkeTdsReleasenote;
        internal Label label52;
        public Button btnDownloadeTds;
        internal Label label50;
        internal GroupBox groupBox23;
        private LinkLabel lnkCorrectionReleaseNote;
        internal Label label51;
        public Button btnDownloadCorrection;
        internal Label label53;
        private PictureBox pictureBox2;
        private WebBrowser wbBlog;
        internal GroupBox groupBox24;
        internal GroupBox groupBox26;
        internal Label label62;
        internal Label label61;
        internal Label label58;
        public Button btnParameterUpdate;
        public Button txtAutoBackUpBrowse;
        internal TextBox txtAutoBackUpPath;
        internal Label label59;
        internal GroupBox groupBox27;
        internal Label label60;
        private DateTimePicker dtpSubmittedDate;
        internal Label label66;
        internal Label label65;
        internal Label label64;
        internal Label label63;
        private CheckBox chkLateFees;
        private CheckBox chkListPanTRACES;
        private CheckBox chkVerifyPanITD;
        internal Label lblTotatLogCount;
        internal Label label67;
        internal Label label10;
        internal Label label74;
        internal Label label73;
        internal Label label72;
        internal Label label71;
        internal Label label70;
        internal Label label69;
        internal Label label75;
        internal GroupBox grpLicNotFound;
        public Button btnGetLICDetails;
        internal TextBox txtGetLICProductKey;
        internal Label label78;
        internal Label lbleTdsOldVersionAlert;
        internal Label lblLatestVersion;
        internal Label lblExistingVersion;
        internal Label lblCorrectionOldVersionAlert;
        internal Label lblLatestVersionCorrection;
        internal Label lblExistingVersionCorrection;
        internal GroupBox grpChallanParameter;
        public Button btnePayment;
        public Button btnChallanPrint;
        private DateTimePicker dtpChallanPrintDate;
        internal Label label80;
        private DateTimePicker dtpChequeDate;
        internal Label label76;
        internal TextBox txtBankName;
        internal Label label9;
        private RadioButton optCompanies;
        private RadioButton optOtherCompanies;
        internal ComboBox cmbTDSCode;
        internal Label label77;
        internal Label label79;
        internal ComboBox cmbChallanNo;
        private GroupBox groupBox18;
        private Label label89;
        private Label label90;
        private Label label91;
        private Label label92;
        internal Label lblCustomerCode;
        internal Label lblShowMyPC;
        private PictureBox pbShowMyPC;
        internal Label lblTeamViewer;
        private PictureBox pcTeamViewer;
        internal Label lblBottomEmail;
        private PictureBox pbBottomEmail;
        internal Label label81;
        private PictureBox pictureBox15;
        internal Label lblVersion;
        private LinkLabel lblOltas;
        private Label label82;
        internal Label label68;
        internal Label lblWeb;
        private PictureBox pbWeb;
        internal Label label86;
        internal Label label84;
        internal Label label83;
        internal Label label85;
        private LinkLabel linkLabel1;
        internal Label label87;
        private DateTimePicker dtpPrintDate;
        internal Label lblPrintDate;
        private DateTimePicker dtpPrintDateTraces;
        internal Label lblPrintDateTraces;
        private LinkLabel linkLabel2;
        private CheckBox chkFastForward;
        public Button btnReadJustification;
        private TabPage tb15G15H;
        private GroupBox groupBox25;
        private Label label88;
        private Label label93;
        private Label label94;
        private Label label95;
        public Button btn15GH;
        private CheckBox chkeTdsDNFSettingPopup;
        private CheckBox chk197CertValidation;
        private GroupBox grpNewFeatures;
        private Label lblWizardMark1;
        private Label lblWizardInfo5;
        private Label lblWizardInfo4;
        private Label lblWizardInfo3;
        private Label lblWizardInfo2;
        private Label lblWizardInfo1;
        private Label label99;
        private CheckBox chkNewFeatures;
        private Label label101;
        private Label lblWizardInfo12;
        private Label lblWizardInfo11;
        public Button btnFeatureClose;
        private Label lblWizardNote;
        private Label label96;
        private Label lblMainNote;
        private Label label98;
        private Label label97;

        #endregion

        public frmMainForm()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void frmMainForm_Load(object sender, EventArgs e)
        {
            tabControl1.ItemSize = new Size(100, 30);
            tabControl2.ItemSize = new Size(100, 30);
            tabControl3.ItemSize = new Size(100, 30);
            Globalization();
            cmbQuarter.SelectedIndex = -1;
            cmbFormNo.SelectedIndex = -1;
            cmbFY.SelectedIndex = -1;
            cmbQuarter1.SelectedIndex = -1;
            cmbFormNo1.SelectedIndex = -1;
            using (DataTable dt = loadConfigFiles.LoadingConfigFiles("MasterConfig.xml"))
            {
                dt.TableName = "MasterConfig";
                dsConfig.Tables.Add(dt);
            }
            cmbFY.DataSource = LaodFinYear(strProductName);
            cmbFY.SelectedIndex = -1;

            lblExistingVersion.Text = Program.strApplicationVersion;
            lblLatestVersion.Text = Program.streTdsWebVersion;

            lblExistingVersionCorrection.Text = Program.strCorrectionVersion;
            lblLatestVersionCorrection.Text = Program.strCorrectionWebVersion;

            if (!Program.blnIsValidVersion)
            {
                tabControl1.SelectedTab = tbUpgrade;
                lbleTdsOldVersionAlert.Visible = true;
                tbCreateeTds.Enabled = false;
                tbPrint.Enabled = false;
                tbCorrection.Enabled = false;
                tbReadFiles.Enabled = false;
                tbParameters.Enabled = false;
                tbParameters.Enabled = false;
                tbUsefulTool.Enabled = false;
            }

            if (!Program.blnIsCorrectionValidVersion)
            {
                tabControl1.SelectedTab = tbUpgrade;
                lblCorrectionOldVersionAlert.Visible = true;
            }

            if (Program.blnIsDemoVersion)
            {
                tbReadFiles.Enabled = false;
                tbParameters.Enabled = false;
                tbTracesPrint.Enabled = false;
                tbPaperPrint.Enabled = false;
            }

            lblVersion.Text = "Version : " + Program.strApplicationVersion + " Dated : " + Program.strReleaseDate;
            lblCustomerCode.Text = "Customer Code : " + Program.strCustomerCode;

            LoadTracesYear();

            if (Program.blnIsInternetConnected)
            {
                wbBlog.Navigate(strBlogWebPath);
            }
            cmbFormNo.DataSource = null;
            cmbFormNo1.DataSource = null;
            cmbQuarter.DataSource = null;
            cmbQuarter1.DataSource = null;
            ReadParameters();
            dtpSubmittedDate.Value = DateTime.Now;

            string strCheckFeatures = "";
            if (File.Exists(strApplicationPath + "\\txtCheckNewFeatures.txt"))
            {
                using (StreamReader sr = new StreamReader(strApplicationPath + "\\txtCheckNewFeatures.txt"))
                {
                    strCheckFeatures = sr.ReadToEnd().ToString().Trim();
                }
                if (strCheckFeatures == Program.strApplicationVersion.ToString().Trim())
                {
                    grpNewFeatures.Visible = false;
                }
                else
                {
                    grpNewFeatures.Visible = true;
                }
            }
            else
            {
                grpNewFeatures.Visible = true;
                File.Create(strApplicationPath + "\\txtCheckNewFeatures.txt").Dispose();
            }
        }

        private void frmMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void Globalization()
        {
            string Language = "English";
            try
            {

                ResourceManager _Rm = new ResourceManager("eTDSWizard.WinForm.ResourceFiles." + Language, this.GetType().Assembly);
                IEnumerable<Control> allControls = GetAll(this, null);
                foreach (Control c in allControls)
                {
                    if (!string.IsNullOrEmpty(c.Text))
                    {
                        if (!string.IsNullOrEmpty(_Rm.GetString(c.Name)))
                            c.Text = _Rm.GetString(c.Name);

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public IEnumerable<Control> GetAll(Control control, Type type = null)
        {
            var controls = control.Controls.Cast<Control>();

            if (type == null)
                return controls.SelectMany(ctrl => GetAll(ctrl, type)).Concat(controls);

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        public IEnumerable<string> LaodFinYear(string strProductName)
        {
            IEnumerable<string> LstFinYear = default(IEnumerable<string>);
            try
            {
                LstFinYear = (from s in dsConfig.Tables["MasterConfig"].AsEnumerable()
                              where s.Field<string>("ProductName") == strProductName
                              orderby s.Field<string>("FinYear") descending
                              select s.Field<string>("FinYear")).Distinct().ToList();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, strMessageboxHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return LstFinYear;
        }
    }
}

namespace TRACES {
    using System;

    public partial class frmTRACES : System.Windows.Forms.Form {
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.TabControl cmdBack16;
        private System.Windows.Forms.TabPage TDSLogin;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblTAN;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.WebBrowser webBrowser2;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.CheckBox chkRemember;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.LinkLabel lblTanlink;
        private System.Windows.Forms.TabPage RequestConsolidatedTDSTCSStatement;
        private System.Windows.Forms.Panel fraReqCon;
        private System.Windows.Forms.Panel Panel8;
        private System.Windows.Forms.Panel Panel7;
        private System.Windows.Forms.Panel Panel6;
        private System.Windows.Forms.Panel Panel5;
        private System.Windows.Forms.Panel Panel4;
        private System.Windows.Forms.Panel Panel3;
        private System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.Button cmdConfirm;
        private System.Windows.Forms.Button cmdBack;
        private System.Windows.Forms.Label Label18;
        private System.Windows.Forms.Label Label16;
        private System.Windows.Forms.Label Label15;
        private System.Windows.Forms.TextBox txtPan2;
        private System.Windows.Forms.TextBox txtDedAmt3;
        private System.Windows.Forms.TextBox txtDedAmt1;
        private System.Windows.Forms.TextBox txtPan3;
        private System.Windows.Forms.TextBox txtDedAmt2;
        private System.Windows.Forms.TextBox txtPan1;
        private System.Windows.Forms.Label Label14;
        private System.Windows.Forms.Label Label13;
        private System.Windows.Forms.Label Label12;
        private System.Windows.Forms.TextBox txtDateofDeposit;
        private System.Windows.Forms.TextBox txtChallamt;
        private System.Windows.Forms.TextBox txtBsrCode;
        private System.Windows.Forms.ComboBox cmbChallnSrno;
        private System.Windows.Forms.Label Label11;
        private System.Windows.Forms.Label Label10;
        private System.Windows.Forms.Label Label9;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.TextBox txtPrn;
        private System.Windows.Forms.TextBox txtFormNo;
        private System.Windows.Forms.TextBox txtQuarter;
        private System.Windows.Forms.TextBox txtFinYr;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridView msflxConsolFile;
        private System.Windows.Forms.TabPage tblPANVerify;
        private System.Windows.Forms.DataGridView dtGridPanVerify;
        private System.Windows.Forms.Button btnVerify;
        private System.Windows.Forms.Label lblTotPan;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Label lblCurrRow;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TabPage tblValidate197;
        private System.Windows.Forms.Button btnLowerRateExport;
        private System.Windows.Forms.DataGridView dtGridCertificate;
        private System.Windows.Forms.TabPage fraForm16ARequest;
        private System.Windows.Forms.Panel fraReqForm16;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.Button cmdConfirm16;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtPan216;
        private System.Windows.Forms.TextBox txtDedAmt316;
        private System.Windows.Forms.TextBox txtDedAmt116;
        private System.Windows.Forms.TextBox txtPan316;
        private System.Windows.Forms.TextBox txtDedAmt216;
        private System.Windows.Forms.TextBox txtPan116;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox txtDateofDeposit16;
        private System.Windows.Forms.TextBox txtChallamt16;
        private System.Windows.Forms.TextBox txtBsrCode16;
        private System.Windows.Forms.ComboBox cmbChallnSrno16;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtPrn16;
        private System.Windows.Forms.TextBox txtFinYr16;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.DataGridView mshflxForm16;
        private System.Windows.Forms.Panel fraReqForm16a;
        private System.Windows.Forms.Panel Panel15;
        private System.Windows.Forms.Panel Panel13;
        private System.Windows.Forms.Panel Panel14;
        private System.Windows.Forms.Panel Panel9;
        private System.Windows.Forms.Panel Panel10;
        private System.Windows.Forms.Panel Panel11;
        private System.Windows.Forms.Panel Panel12;
        private System.Windows.Forms.Label Label52;
        private System.Windows.Forms.Button cmdConfirm16a;
        private System.Windows.Forms.Button cmdBack16a;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtPan216a;
        private System.Windows.Forms.TextBox txtDedAmt316a;
        private System.Windows.Forms.TextBox txtDedAmt116a;
        private System.Windows.Forms.TextBox txtPan316a;
        private System.Windows.Forms.TextBox txtDedAmt216a;
        private System.Windows.Forms.TextBox txtPan116a;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtDateofDeposit16a;
        private System.Windows.Forms.TextBox txtChallamt16a;
        private System.Windows.Forms.TextBox txtBsrCode16a;
        private System.Windows.Forms.ComboBox cmbChallnSrno16a;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtPrn16a;
        private System.Windows.Forms.TextBox txtFormNo16a;
        private System.Windows.Forms.TextBox txtQuarter16a;
        private System.Windows.Forms.TextBox txtFinYr16a;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.DataGridView mshflxForm16a;
        private System.Windows.Forms.TabPage tblJustrpt;
        private System.Windows.Forms.Panel pnlJS;
        private System.Windows.Forms.Panel Panel16;
        private System.Windows.Forms.Panel Panel17;
        private System.Windows.Forms.Panel Panel18;
        private System.Windows.Forms.Panel Panel19;
        private System.Windows.Forms.Panel Panel20;
        private System.Windows.Forms.Panel Panel21;
        private System.Windows.Forms.Panel Panel22;
        private System.Windows.Forms.Button btnSubmitJS;
        private System.Windows.Forms.Button btnBackJS;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtPan2JS;
        private System.Windows.Forms.TextBox txtAmt3JS;
        private System.Windows.Forms.TextBox txtAmt1JS;
        private System.Windows.Forms.TextBox txtPan3JS;
        private System.Windows.Forms.TextBox txtAmt2JS;
        private System.Windows.Forms.TextBox txtPan1JS;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtDepositDateJS;
        private System.Windows.Forms.TextBox txtDepositAmtJS;
        private System.Windows.Forms.TextBox txtBSRJS;
        private System.Windows.Forms.ComboBox cmbChlnSRJS;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtPRNJS;
        private System.Windows.Forms.TextBox txtFrNoJS;
        private System.Windows.Forms.TextBox txtQrtJS;
        private System.Windows.Forms.TextBox txtFYJS;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.DataGridView msflxJustReport;
        private System.Windows.Forms.TabPage tabDownload;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnDownLoad;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label lblPlsWait;
        private System.Windows.Forms.PictureBox pictureBox1;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTRACES));
            this.btnLogin = new System.Windows.Forms.Button();
            this.cmdBack16 = new System.Windows.Forms.TabControl();
            this.TDSLogin = new System.Windows.Forms.TabPage();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.label81 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTAN = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label71 = new System.Windows.Forms.Label();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.label67 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.chkRemember = new System.Windows.Forms.CheckBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblTanlink = new System.Windows.Forms.LinkLabel();
            this.RequestConsolidatedTDSTCSStatement = new System.Windows.Forms.TabPage();
            this.fraReqCon = new System.Windows.Forms.Panel();
            this.Panel8 = new System.Windows.Forms.Panel();
            this.Panel7 = new System.Windows.Forms.Panel();
            this.Panel6 = new System.Windows.Forms.Panel();
            this.Panel5 = new System.Windows.Forms.Panel();
            this.Panel4 = new System.Windows.Forms.Panel();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.cmdConfirm = new System.Windows.Forms.Button();
            this.cmdBack = new System.Windows.Forms.Button();
            this.Label18 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.Label15 = new System.Windows.Forms.Label();
            this.txtPan2 = new System.Windows.Forms.TextBox();
            this.txtDedAmt3 = new System.Windows.Forms.TextBox();
            this.txtDedAmt1 = new System.Windows.Forms.TextBox();
            this.txtPan3 = new System.Windows.Forms.TextBox();
            this.txtDedAmt2 = new System.Windows.Forms.TextBox();
            this.txtPan1 = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.txtDateofDeposit = new System.Windows.Forms.TextBox();
            this.txtChallamt = new System.Windows.Forms.TextBox();
            this.txtBsrCode = new System.Windows.Forms.TextBox();
            this.cmbChallnSrno = new System.Windows.Forms.ComboBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtPrn = new System.Windows.Forms.TextBox();
            this.txtFormNo = new System.Windows.Forms.TextBox();
            this.txtQuarter = new System.Windows.Forms.TextBox();
            this.txtFinYr = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.msflxConsolFile = new System.Windows.Forms.DataGridView();
            this.tblPANVerify = new System.Windows.Forms.TabPage();
            this.label73 = new System.Windows.Forms.Label();
            this.lblCurrRow = new System.Windows.Forms.Label();
            this.lblTotPan = new System.Windows.Forms.Label();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnVerify = new System.Windows.Forms.Button();
            this.dtGridPanVerify = new System.Windows.Forms.DataGridView();
            this.tblValidate197 = new System.Windows.Forms.TabPage();
            this.btnLowerRateExport = new System.Windows.Forms.Button();
            this.dtGridCertificate = new System.Windows.Forms.DataGridView();
            this.fraForm16ARequest = new System.Windows.Forms.TabPage();
            this.fraReqForm16 = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.panel24 = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.panel29 = new System.Windows.Forms.Panel();
            this.cmdConfirm16 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.txtPan216 = new System.Windows.Forms.TextBox();
            this.txtDedAmt316 = new System.Windows.Forms.TextBox();
            this.txtDedAmt116 = new System.Windows.Forms.TextBox();
            this.txtPan316 = new System.Windows.Forms.TextBox();
            this.txtDedAmt216 = new System.Windows.Forms.TextBox();
            this.txtPan116 = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.txtDateofDeposit16 = new System.Windows.Forms.TextBox();
            this.txtChallamt16 = new System.Windows.Forms.TextBox();
            this.txtBsrCode16 = new System.Windows.Forms.TextBox();
            this.cmbChallnSrno16 = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.txtPrn16 = new System.Windows.Forms.TextBox();
            this.txtFinYr16 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.mshflxForm16 = new System.Windows.Forms.DataGridView();
            this.fraReqForm16a = new System.Windows.Forms.Panel();
            this.Panel15 = new System.Windows.Forms.Panel();
            this.Panel13 = new System.Windows.Forms.Panel();
            this.Panel14 = new System.Windows.Forms.Panel();
            this.Panel9 = new System.Windows.Forms.Panel();
            this.Panel10 = new System.Windows.Forms.Panel();
            this.Panel11 = new System.Windows.Forms.Panel();
            this.Panel12 = new System.Windows.Forms.Panel();
            this.Label52 = new System.Windows.Forms.Label();
            this.cmdConfirm16a = new System.Windows.Forms.Button();
            this.cmdBack16a = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtPan216a = new System.Windows.Forms.TextBox();
            this.txtDedAmt316a = new System.Windows.Forms.TextBox();
            this.txtDedAmt116a = new System.Windows.Forms.TextBox();
            this.txtPan316a = new System.Windows.Forms.TextBox();
            this.txtDedAmt216a = new System.Windows.Forms.TextBox();
            this.txtPan116a = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDateofDeposit16a = new System.Windows.Forms.TextBox();
            this.txtChallamt16a = new System.Windows.Forms.TextBox();
            this.txtBsrCode16a = new System.Windows.Forms.TextBox();
            this.cmbChallnSrno16a = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtPrn16a = new System.Windows.Forms.TextBox();
            this.txtFormNo16a = new System.Windows.Forms.TextBox();
            this.txtQuarter16a = new System.Windows.Forms.TextBox();
            this.txtFinYr16a = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.mshflxForm16a = new System.Windows.Forms.DataGridView();
            this.tblJustrpt = new System.Windows.Forms.TabPage();
            this.pnlJS = new System.Windows.Forms.Panel();
            this.Panel16 = new System.Windows.Forms.Panel();
            this.Panel17 = new System.Windows.Forms.Panel();
            this.Panel18 = new System.Windows.Forms.Panel();
            this.Panel19 = new System.Windows.Forms.Panel();
            this.Panel20 = new System.Windows.Forms.Panel();
            this.Panel21 = new System.Windows.Forms.Panel();
            this.Panel22 = new System.Windows.Forms.Panel();
            this.btnSubmitJS = new System.Windows.Forms.Button();
            this.btnBackJS = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.txtPan2JS = new System.Windows.Forms.TextBox();
            this.txtAmt3JS = new System.Windows.Forms.TextBox();
            this.txtAmt1JS = new System.Windows.Forms.TextBox();
            this.txtPan3JS = new System.Windows.Forms.TextBox();
            this.txtAmt2JS = new System.Windows.Forms.TextBox();
            this.txtPan1JS = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txtDepositDateJS = new System.Windows.Forms.TextBox();
            this.txtDepositAmtJS = new System.Windows.Forms.TextBox();
            this.txtBSRJS = new System.Windows.Forms.TextBox();
            this.cmbChlnSRJS = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtPRNJS = new System.Windows.Forms.TextBox();
            this.txtFrNoJS = new System.Windows.Forms.TextBox();
            this.txtQrtJS = new System.Windows.Forms.TextBox();
            this.txtFYJS = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.msflxJustReport = new System.Windows.Forms.DataGridView();
            this.tabDownload = new System.Windows.Forms.TabPage();
            this.btnView = new System.Windows.Forms.Button();
            this.btnDownLoad = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label54 = new System.Windows.Forms.Label();
            this.lblPlsWait = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdBack16.SuspendLayout();
            this.TDSLogin.SuspendLayout();
            this.grpInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.RequestConsolidatedTDSTCSStatement.SuspendLayout();
            this.fraReqCon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msflxConsolFile)).BeginInit();
            this.tblPANVerify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGridPanVerify)).BeginInit();
            this.tblValidate197.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGridCertificate)).BeginInit();
            this.fraForm16ARequest.SuspendLayout();
            this.fraReqForm16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mshflxForm16)).BeginInit();
            this.fraReqForm16a.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mshflxForm16a)).BeginInit();
            this.tblJustrpt.SuspendLayout();
            this.pnlJS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msflxJustReport)).BeginInit();
            this.tabDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLogin
            // 
            this.btnLogin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLogin.BackgroundImage")));
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLogin.Font = new System.Drawing.Font("Arial", 9F);
            this.btnLogin.Location = new System.Drawing.Point(197, 260);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(86, 34);
            this.btnLogin.TabIndex = 16;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // cmdBack16
            // 
            this.cmdBack16.Controls.Add(this.TDSLogin);
            this.cmdBack16.Controls.Add(this.RequestConsolidatedTDSTCSStatement);
            this.cmdBack16.Controls.Add(this.tblPANVerify);
            this.cmdBack16.Controls.Add(this.tblValidate197);
            this.cmdBack16.Controls.Add(this.fraForm16ARequest);
            this.cmdBack16.Controls.Add(this.tblJustrpt);
            this.cmdBack16.Controls.Add(this.tabDownload);
            this.cmdBack16.Controls.Add(this.tabPage1);
            this.cmdBack16.Font = new System.Drawing.Font("Arial", 8F);
            this.cmdBack16.Location = new System.Drawing.Point(10, 79);
            this.cmdBack16.Name = "cmdBack16";
            this.cmdBack16.SelectedIndex = 0;
            this.cmdBack16.Size = new System.Drawing.Size(792, 339);
            this.cmdBack16.TabIndex = 18;
            this.cmdBack16.Click += new System.EventHandler(this.cmdBack16_Click);
            // 
            // TDSLogin
            // 
            this.TDSLogin.BackColor = System.Drawing.Color.White;
            this.TDSLogin.Controls.Add(this.grpInfo);
            this.TDSLogin.Controls.Add(this.groupBox1);
            this.TDSLogin.Controls.Add(this.lblTanlink);
            this.TDSLogin.Location = new System.Drawing.Point(4, 23);
            this.TDSLogin.Name = "TDSLogin";
            this.TDSLogin.Padding = new System.Windows.Forms.Padding(3);
            this.TDSLogin.Size = new System.Drawing.Size(784, 312);
            this.TDSLogin.TabIndex = 1;
            this.TDSLogin.Text = "Login";
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.label81);
            this.grpInfo.Controls.Add(this.label77);
            this.grpInfo.Controls.Add(this.label78);
            this.grpInfo.Controls.Add(this.label80);
            this.grpInfo.Controls.Add(this.label79);
            this.grpInfo.Controls.Add(this.label76);
            this.grpInfo.Controls.Add(this.label75);
            this.grpInfo.Controls.Add(this.label74);
            this.grpInfo.Location = new System.Drawing.Point(3, 6);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(479, 301);
            this.grpInfo.TabIndex = 26;
            this.grpInfo.TabStop = false;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label81.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label81.Location = new System.Drawing.Point(53, 27);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(273, 16);
            this.label81.TabIndex = 22;
            this.label81.Text = "Technical requirements && troubleshooting";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("Arial", 9F);
            this.label77.Location = new System.Drawing.Point(18, 138);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(355, 15);
            this.label77.TabIndex = 21;
            this.label77.Text = "3.  If “Verification Code” is not appearing, follow the below steps:";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new System.Drawing.Font("Arial", 9F);
            this.label78.Location = new System.Drawing.Point(41, 162);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(292, 15);
            this.label78.TabIndex = 21;
            this.label78.Text = ">> Go to Last Tab “TRACES Website” on this Screen";
            // 
            // label80
            // 
            this.label80.Font = new System.Drawing.Font("Arial", 9F);
            this.label80.Location = new System.Drawing.Point(18, 231);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(375, 35);
            this.label80.TabIndex = 21;
            this.label80.Text = "4.  Verification Code or Captcha request might get delayed due to           data traf" +
    "fic on TRACES or connection Speed";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("Arial", 9F);
            this.label79.Location = new System.Drawing.Point(41, 204);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(282, 15);
            this.label79.TabIndex = 21;
            this.label79.Text = ">> Update the text in this window and Click “Login”";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("Arial", 9F);
            this.label76.Location = new System.Drawing.Point(41, 183);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(178, 15);
            this.label76.TabIndex = 21;
            this.label76.Text = ">> Check for ‘Verification Code”";
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("Arial", 9F);
            this.label75.Location = new System.Drawing.Point(18, 93);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(448, 31);
            this.label75.TabIndex = 21;
            this.label75.Text = "2.  Internet Explorer should load TRACES website (www.tdspac.gov.in) from local   " +
    "    system";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(18, 64);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(325, 15);
            this.label74.TabIndex = 21;
            this.label74.Text = "1.  TRACES Login requires Internet Explorer 8.0 and Above";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblTAN);
            this.groupBox1.Controls.Add(this.label72);
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.label71);
            this.groupBox1.Controls.Add(this.webBrowser2);
            this.groupBox1.Controls.Add(this.label67);
            this.groupBox1.Controls.Add(this.txtCode);
            this.groupBox1.Controls.Add(this.chkRemember);
            this.groupBox1.Controls.Add(this.btnLogin);
            this.groupBox1.Controls.Add(this.txtUserID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Location = new System.Drawing.Point(481, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 301);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            // 
            // lblTAN
            // 
            this.lblTAN.AutoSize = true;
            this.lblTAN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTAN.Location = new System.Drawing.Point(120, 16);
            this.lblTAN.Name = "lblTAN";
            this.lblTAN.Size = new System.Drawing.Size(11, 14);
            this.lblTAN.TabIndex = 31;
            this.lblTAN.Text = "-";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.Location = new System.Drawing.Point(17, 16);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(75, 15);
            this.label72.TabIndex = 30;
            this.label72.Text = "Tan Number";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.BackgroundImage")));
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(197, 168);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(86, 34);
            this.btnRefresh.TabIndex = 27;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.Location = new System.Drawing.Point(17, 126);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(96, 15);
            this.label71.TabIndex = 29;
            this.label71.Text = "Verification code";
            // 
            // webBrowser2
            // 
            this.webBrowser2.AllowNavigation = false;
            this.webBrowser2.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser2.Location = new System.Drawing.Point(120, 99);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.ScrollBarsEnabled = false;
            this.webBrowser2.Size = new System.Drawing.Size(169, 63);
            this.webBrowser2.TabIndex = 28;
            this.webBrowser2.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser2_DocumentCompleted);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label67.Location = new System.Drawing.Point(17, 214);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(96, 15);
            this.label67.TabIndex = 25;
            this.label67.Text = "Verification code";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(120, 211);
            this.txtCode.MaxLength = 5;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(160, 20);
            this.txtCode.TabIndex = 24;
            // 
            // chkRemember
            // 
            this.chkRemember.AutoSize = true;
            this.chkRemember.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRemember.Location = new System.Drawing.Point(120, 237);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new System.Drawing.Size(148, 19);
            this.chkRemember.TabIndex = 23;
            this.chkRemember.Text = "Remember Password";
            this.chkRemember.UseVisualStyleBackColor = true;
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(120, 47);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(160, 20);
            this.txtUserID.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(17, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 15);
            this.label2.TabIndex = 21;
            this.label2.Text = "Password";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 15);
            this.label1.TabIndex = 20;
            this.label1.Text = "User ID";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(120, 73);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(160, 20);
            this.txtPassword.TabIndex = 19;
            // 
            // lblTanlink
            // 
            this.lblTanlink.AutoSize = true;
            this.lblTanlink.Location = new System.Drawing.Point(22, 261);
            this.lblTanlink.Name = "lblTanlink";
            this.lblTanlink.Size = new System.Drawing.Size(210, 14);
            this.lblTanlink.TabIndex = 22;
            this.lblTanlink.TabStop = true;
            this.lblTanlink.Text = "https://www.tdscpc.gov.in/app/login.xhtml";
            this.lblTanlink.Visible = false;
            // 
            // RequestConsolidatedTDSTCSStatement
            // 
            this.RequestConsolidatedTDSTCSStatement.Controls.Add(this.fraReqCon);
            this.RequestConsolidatedTDSTCSStatement.Controls.Add(this.msflxConsolFile);
            this.RequestConsolidatedTDSTCSStatement.Location = new System.Drawing.Point(4, 23);
            this.RequestConsolidatedTDSTCSStatement.Name = "RequestConsolidatedTDSTCSStatement";
            this.RequestConsolidatedTDSTCSStatement.Size = new System.Drawing.Size(784, 312);
            this.RequestConsolidatedTDSTCSStatement.TabIndex = 2;
            this.RequestConsolidatedTDSTCSStatement.Text = "Request for NSDL Consolidated File ";
            this.RequestConsolidatedTDSTCSStatement.UseVisualStyleBackColor = true;
            this.RequestConsolidatedTDSTCSStatement.Visible = false;
            // 
            // fraReqCon
            // 
            this.fraReqCon.BackColor = System.Drawing.Color.Transparent;
            this.fraReqCon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fraReqCon.Controls.Add(this.Panel8);
            this.fraReqCon.Controls.Add(this.Panel7);
            this.fraReqCon.Controls.Add(this.Panel6);
            this.fraReqCon.Controls.Add(this.Panel5);
            this.fraReqCon.Controls.Add(this.Panel4);
            this.fraReqCon.Controls.Add(this.Panel3);
            this.fraReqCon.Controls.Add(this.Panel2);
            this.fraReqCon.Controls.Add(this.cmdConfirm);
            this.fraReqCon.Controls.Add(this.cmdBack);
            this.fraReqCon.Controls.Add(this.Label18);
            this.fraReqCon.Controls.Add(this.Label16);
            this.fraReqCon.Controls.Add(this.Label15);
            this.fraReqCon.Controls.Add(this.txtPan2);
            this.fraReqCon.Controls.Add(this.txtDedAmt3);
            this.fraReqCon.Controls.Add(this.txtDedAmt1);
            this.fraReqCon.Controls.Add(this.txtPan3);
            this.fraReqCon.Controls.Add(this.txtDedAmt2);
            this.fraReqCon.Controls.Add(this.txtPan1);
            this.fraReqCon.Controls.Add(this.Label14);
            this.fraReqCon.Controls.Add(this.Label13);
            this.fraReqCon.Controls.Add(this.Label12);
            this.fraReqCon.Controls.Add(this.txtDateofDeposit);
            this.fraReqCon.Controls.Add(this.txtChallamt);
            this.fraReqCon.Controls.Add(this.txtBsrCode);
            this.fraReqCon.Controls.Add(this.cmbChallnSrno);
            this.fraReqCon.Controls.Add(this.Label11);
            this.fraReqCon.Controls.Add(this.Label10);
            this.fraReqCon.Controls.Add(this.Label9);
            this.fraReqCon.Controls.Add(this.Label8);
            this.fraReqCon.Controls.Add(this.Label7);
            this.fraReqCon.Controls.Add(this.txtPrn);
            this.fraReqCon.Controls.Add(this.txtFormNo);
            this.fraReqCon.Controls.Add(this.txtQuarter);
            this.fraReqCon.Controls.Add(this.txtFinYr);
            this.fraReqCon.Controls.Add(this.Label6);
            this.fraReqCon.Controls.Add(this.Label5);
            this.fraReqCon.Controls.Add(this.Label4);
            this.fraReqCon.Controls.Add(this.Label3);
            this.fraReqCon.Controls.Add(this.label17);
            this.fraReqCon.Controls.Add(this.label19);
            this.fraReqCon.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.fraReqCon.Location = new System.Drawing.Point(10, 8);
            this.fraReqCon.Name = "fraReqCon";
            this.fraReqCon.Size = new System.Drawing.Size(766, 294);
            this.fraReqCon.TabIndex = 5;
            this.fraReqCon.Visible = false;
            this.fraReqCon.Paint += new System.Windows.Forms.PaintEventHandler(this.fraReqCon_Paint);
            // 
            // Panel8
            // 
            this.Panel8.BackColor = System.Drawing.Color.Black;
            this.Panel8.Location = new System.Drawing.Point(468, 174);
            this.Panel8.Name = "Panel8";
            this.Panel8.Size = new System.Drawing.Size(297, 1);
            this.Panel8.TabIndex = 22;
            // 
            // Panel7
            // 
            this.Panel7.BackColor = System.Drawing.Color.Black;
            this.Panel7.Location = new System.Drawing.Point(469, 138);
            this.Panel7.Name = "Panel7";
            this.Panel7.Size = new System.Drawing.Size(295, 1);
            this.Panel7.TabIndex = 21;
            // 
            // Panel6
            // 
            this.Panel6.BackColor = System.Drawing.Color.Black;
            this.Panel6.Location = new System.Drawing.Point(242, 105);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new System.Drawing.Size(522, 1);
            this.Panel6.TabIndex = 20;
            // 
            // Panel5
            // 
            this.Panel5.BackColor = System.Drawing.Color.Black;
            this.Panel5.Location = new System.Drawing.Point(468, 70);
            this.Panel5.Name = "Panel5";
            this.Panel5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Panel5.Size = new System.Drawing.Size(1, 222);
            this.Panel5.TabIndex = 19;
            // 
            // Panel4
            // 
            this.Panel4.BackColor = System.Drawing.Color.Black;
            this.Panel4.Location = new System.Drawing.Point(242, 41);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new System.Drawing.Size(1, 251);
            this.Panel4.TabIndex = 18;
            // 
            // Panel3
            // 
            this.Panel3.BackColor = System.Drawing.Color.Black;
            this.Panel3.Location = new System.Drawing.Point(0, 69);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(764, 1);
            this.Panel3.TabIndex = 17;
            // 
            // Panel2
            // 
            this.Panel2.BackColor = System.Drawing.Color.Black;
            this.Panel2.Location = new System.Drawing.Point(0, 40);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(765, 1);
            this.Panel2.TabIndex = 16;
            // 
            // cmdConfirm
            // 
            this.cmdConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdConfirm.BackgroundImage")));
            this.cmdConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdConfirm.Font = new System.Drawing.Font("Arial", 9F);
            this.cmdConfirm.Location = new System.Drawing.Point(673, 250);
            this.cmdConfirm.Name = "cmdConfirm";
            this.cmdConfirm.Size = new System.Drawing.Size(86, 34);
            this.cmdConfirm.TabIndex = 15;
            this.cmdConfirm.Text = "&Submit";
            this.cmdConfirm.UseVisualStyleBackColor = true;
            this.cmdConfirm.Click += new System.EventHandler(this.cmdConfirm_Click);
            // 
            // cmdBack
            // 
            this.cmdBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBack.BackgroundImage")));
            this.cmdBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdBack.Font = new System.Drawing.Font("Arial", 9F);
            this.cmdBack.Location = new System.Drawing.Point(579, 250);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(86, 34);
            this.cmdBack.TabIndex = 15;
            this.cmdBack.Text = "&Back";
            this.cmdBack.UseVisualStyleBackColor = true;
            this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // Label18
            // 
            this.Label18.AutoSize = true;
            this.Label18.Location = new System.Drawing.Point(480, 186);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(13, 14);
            this.Label18.TabIndex = 12;
            this.Label18.Text = "3";
            // 
            // Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.Location = new System.Drawing.Point(480, 148);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(13, 14);
            this.Label16.TabIndex = 12;
            this.Label16.Text = "2";
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.Location = new System.Drawing.Point(480, 115);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(13, 14);
            this.Label15.TabIndex = 12;
            this.Label15.Text = "1";
            // 
            // txtPan2
            // 
            this.txtPan2.Enabled = false;
            this.txtPan2.Location = new System.Drawing.Point(515, 145);
            this.txtPan2.Name = "txtPan2";
            this.txtPan2.Size = new System.Drawing.Size(81, 20);
            this.txtPan2.TabIndex = 14;
            // 
            // txtDedAmt3
            // 
            this.txtDedAmt3.Enabled = false;
            this.txtDedAmt3.Location = new System.Drawing.Point(612, 183);
            this.txtDedAmt3.Name = "txtDedAmt3";
            this.txtDedAmt3.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt3.TabIndex = 14;
            // 
            // txtDedAmt1
            // 
            this.txtDedAmt1.Enabled = false;
            this.txtDedAmt1.Location = new System.Drawing.Point(612, 112);
            this.txtDedAmt1.Name = "txtDedAmt1";
            this.txtDedAmt1.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt1.TabIndex = 14;
            // 
            // txtPan3
            // 
            this.txtPan3.Enabled = false;
            this.txtPan3.Location = new System.Drawing.Point(515, 183);
            this.txtPan3.Name = "txtPan3";
            this.txtPan3.Size = new System.Drawing.Size(81, 20);
            this.txtPan3.TabIndex = 14;
            // 
            // txtDedAmt2
            // 
            this.txtDedAmt2.Enabled = false;
            this.txtDedAmt2.Location = new System.Drawing.Point(612, 145);
            this.txtDedAmt2.Name = "txtDedAmt2";
            this.txtDedAmt2.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt2.TabIndex = 14;
            // 
            // txtPan1
            // 
            this.txtPan1.Enabled = false;
            this.txtPan1.Location = new System.Drawing.Point(515, 112);
            this.txtPan1.Name = "txtPan1";
            this.txtPan1.Size = new System.Drawing.Size(81, 20);
            this.txtPan1.TabIndex = 14;
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label14.Location = new System.Drawing.Point(601, 81);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(109, 13);
            this.Label14.TabIndex = 11;
            this.Label14.Text = "Deducted Amount";
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label13.Location = new System.Drawing.Point(489, 81);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(86, 13);
            this.Label13.TabIndex = 11;
            this.Label13.Text = "Deductee PAN";
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label12.Location = new System.Drawing.Point(310, 81);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(92, 13);
            this.Label12.TabIndex = 11;
            this.Label12.Text = "Challan details ";
            // 
            // txtDateofDeposit
            // 
            this.txtDateofDeposit.Enabled = false;
            this.txtDateofDeposit.Location = new System.Drawing.Point(373, 211);
            this.txtDateofDeposit.Name = "txtDateofDeposit";
            this.txtDateofDeposit.Size = new System.Drawing.Size(81, 20);
            this.txtDateofDeposit.TabIndex = 14;
            // 
            // txtChallamt
            // 
            this.txtChallamt.Enabled = false;
            this.txtChallamt.Location = new System.Drawing.Point(373, 185);
            this.txtChallamt.Name = "txtChallamt";
            this.txtChallamt.Size = new System.Drawing.Size(81, 20);
            this.txtChallamt.TabIndex = 14;
            // 
            // txtBsrCode
            // 
            this.txtBsrCode.Enabled = false;
            this.txtBsrCode.Location = new System.Drawing.Point(373, 157);
            this.txtBsrCode.Name = "txtBsrCode";
            this.txtBsrCode.Size = new System.Drawing.Size(81, 20);
            this.txtBsrCode.TabIndex = 14;
            // 
            // cmbChallnSrno
            // 
            this.cmbChallnSrno.FormattingEnabled = true;
            this.cmbChallnSrno.Location = new System.Drawing.Point(373, 127);
            this.cmbChallnSrno.Name = "cmbChallnSrno";
            this.cmbChallnSrno.Size = new System.Drawing.Size(81, 22);
            this.cmbChallnSrno.TabIndex = 13;
            this.cmbChallnSrno.SelectedIndexChanged += new System.EventHandler(this.cmbChallnSrno_SelectedIndexChanged);
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(247, 214);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(84, 14);
            this.Label11.TabIndex = 12;
            this.Label11.Text = "Date of Deposit ";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(247, 188);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(120, 14);
            this.Label10.TabIndex = 12;
            this.Label10.Text = "Challan Deposit Amount";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(247, 160);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(56, 14);
            this.Label9.TabIndex = 12;
            this.Label9.Text = "BSR Code\r\n";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(247, 131);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(112, 14);
            this.Label8.TabIndex = 12;
            this.Label8.Text = "Challan Serial Number";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label7.Location = new System.Drawing.Point(415, 48);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(132, 13);
            this.Label7.TabIndex = 11;
            this.Label7.Text = "Details for Verification";
            // 
            // txtPrn
            // 
            this.txtPrn.Enabled = false;
            this.txtPrn.Location = new System.Drawing.Point(135, 157);
            this.txtPrn.Name = "txtPrn";
            this.txtPrn.Size = new System.Drawing.Size(80, 20);
            this.txtPrn.TabIndex = 10;
            // 
            // txtFormNo
            // 
            this.txtFormNo.Enabled = false;
            this.txtFormNo.Location = new System.Drawing.Point(135, 131);
            this.txtFormNo.Name = "txtFormNo";
            this.txtFormNo.Size = new System.Drawing.Size(80, 20);
            this.txtFormNo.TabIndex = 9;
            // 
            // txtQuarter
            // 
            this.txtQuarter.Enabled = false;
            this.txtQuarter.Location = new System.Drawing.Point(135, 105);
            this.txtQuarter.Name = "txtQuarter";
            this.txtQuarter.Size = new System.Drawing.Size(80, 20);
            this.txtQuarter.TabIndex = 8;
            // 
            // txtFinYr
            // 
            this.txtFinYr.Enabled = false;
            this.txtFinYr.Location = new System.Drawing.Point(135, 81);
            this.txtFinYr.Name = "txtFinYr";
            this.txtFinYr.Size = new System.Drawing.Size(80, 20);
            this.txtFinYr.TabIndex = 7;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(17, 160);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(104, 14);
            this.Label6.TabIndex = 6;
            this.Label6.Text = "PRN / Token Number";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(17, 134);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(71, 14);
            this.Label5.TabIndex = 5;
            this.Label5.Text = "Form Number";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(17, 110);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(53, 14);
            this.Label4.TabIndex = 4;
            this.Label4.Text = "Quarter   ";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(17, 84);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(75, 14);
            this.Label3.TabIndex = 3;
            this.Label3.Text = "Financial Year";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(44, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(171, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Request Consolidated File for";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Blue;
            this.label19.Location = new System.Drawing.Point(187, 9);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(448, 14);
            this.label19.TabIndex = 0;
            this.label19.Text = "Do not close / interrupt till File Request message appears on the screen";
            // 
            // msflxConsolFile
            // 
            this.msflxConsolFile.AllowUserToOrderColumns = true;
            this.msflxConsolFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.msflxConsolFile.Location = new System.Drawing.Point(10, 8);
            this.msflxConsolFile.Name = "msflxConsolFile";
            this.msflxConsolFile.Size = new System.Drawing.Size(766, 290);
            this.msflxConsolFile.TabIndex = 6;
            this.msflxConsolFile.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.msflxConsolFile_CellClick);
            // 
            // tblPANVerify
            // 
            this.tblPANVerify.Controls.Add(this.label73);
            this.tblPANVerify.Controls.Add(this.lblCurrRow);
            this.tblPANVerify.Controls.Add(this.lblTotPan);
            this.tblPANVerify.Controls.Add(this.btnExportExcel);
            this.tblPANVerify.Controls.Add(this.btnVerify);
            this.tblPANVerify.Controls.Add(this.dtGridPanVerify);
            this.tblPANVerify.Location = new System.Drawing.Point(4, 23);
            this.tblPANVerify.Name = "tblPANVerify";
            this.tblPANVerify.Size = new System.Drawing.Size(784, 312);
            this.tblPANVerify.TabIndex = 8;
            this.tblPANVerify.Text = "PAN Verification";
            this.tblPANVerify.UseVisualStyleBackColor = true;
            this.tblPANVerify.Click += new System.EventHandler(this.tblPANVerify_Click);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = new System.Drawing.Font("Arial", 9F);
            this.label73.ForeColor = System.Drawing.Color.Blue;
            this.label73.Location = new System.Drawing.Point(175, 291);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(378, 15);
            this.label73.TabIndex = 6;
            this.label73.Text = "Please do not click on other menu options,  verification is in process";
            // 
            // lblCurrRow
            // 
            this.lblCurrRow.AutoSize = true;
            this.lblCurrRow.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCurrRow.Location = new System.Drawing.Point(12, 293);
            this.lblCurrRow.Name = "lblCurrRow";
            this.lblCurrRow.Size = new System.Drawing.Size(77, 15);
            this.lblCurrRow.TabIndex = 5;
            this.lblCurrRow.Text = "Current row :";
            this.lblCurrRow.Visible = false;
            // 
            // lblTotPan
            // 
            this.lblTotPan.AutoSize = true;
            this.lblTotPan.Font = new System.Drawing.Font("Arial", 9F);
            this.lblTotPan.Location = new System.Drawing.Point(12, 275);
            this.lblTotPan.Name = "lblTotPan";
            this.lblTotPan.Size = new System.Drawing.Size(65, 15);
            this.lblTotPan.TabIndex = 4;
            this.lblTotPan.Text = "Total PAN :";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.BackgroundImage")));
            this.btnExportExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExportExcel.Location = new System.Drawing.Point(595, 275);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(86, 34);
            this.btnExportExcel.TabIndex = 3;
            this.btnExportExcel.Text = "Export";
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnVerify
            // 
            this.btnVerify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVerify.BackgroundImage")));
            this.btnVerify.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnVerify.Location = new System.Drawing.Point(687, 275);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(86, 34);
            this.btnVerify.TabIndex = 2;
            this.btnVerify.Text = "&Verify";
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // dtGridPanVerify
            // 
            this.dtGridPanVerify.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtGridPanVerify.Location = new System.Drawing.Point(10, 8);
            this.dtGridPanVerify.Name = "dtGridPanVerify";
            this.dtGridPanVerify.Size = new System.Drawing.Size(762, 261);
            this.dtGridPanVerify.TabIndex = 1;
            this.dtGridPanVerify.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGridPanVerify_CellContentClick);
            // 
            // tblValidate197
            // 
            this.tblValidate197.Controls.Add(this.btnLowerRateExport);
            this.tblValidate197.Controls.Add(this.dtGridCertificate);
            this.tblValidate197.Location = new System.Drawing.Point(4, 23);
            this.tblValidate197.Name = "tblValidate197";
            this.tblValidate197.Size = new System.Drawing.Size(784, 312);
            this.tblValidate197.TabIndex = 7;
            this.tblValidate197.Text = "Validate 197 Certificate";
            // 
            // btnLowerRateExport
            // 
            this.btnLowerRateExport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLowerRateExport.BackgroundImage")));
            this.btnLowerRateExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLowerRateExport.Font = new System.Drawing.Font("Arial", 9F);
            this.btnLowerRateExport.Location = new System.Drawing.Point(687, 275);
            this.btnLowerRateExport.Name = "btnLowerRateExport";
            this.btnLowerRateExport.Size = new System.Drawing.Size(86, 34);
            this.btnLowerRateExport.TabIndex = 4;
            this.btnLowerRateExport.Text = "Export";
            this.btnLowerRateExport.UseVisualStyleBackColor = true;
            this.btnLowerRateExport.Click += new System.EventHandler(this.btnLowerRateExport_Click);
            // 
            // dtGridCertificate
            // 
            this.dtGridCertificate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtGridCertificate.Location = new System.Drawing.Point(10, 8);
            this.dtGridCertificate.Name = "dtGridCertificate";
            this.dtGridCertificate.Size = new System.Drawing.Size(762, 261);
            this.dtGridCertificate.TabIndex = 0;
            this.dtGridCertificate.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGridCertificate_CellClick);
            this.dtGridCertificate.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtGridCertificate_CellContentClick);
            // 
            // fraForm16ARequest
            // 
            this.fraForm16ARequest.Controls.Add(this.fraReqForm16);
            this.fraForm16ARequest.Controls.Add(this.mshflxForm16);
            this.fraForm16ARequest.Controls.Add(this.fraReqForm16a);
            this.fraForm16ARequest.Controls.Add(this.mshflxForm16a);
            this.fraForm16ARequest.Location = new System.Drawing.Point(4, 23);
            this.fraForm16ARequest.Name = "fraForm16ARequest";
            this.fraForm16ARequest.Padding = new System.Windows.Forms.Padding(3);
            this.fraForm16ARequest.Size = new System.Drawing.Size(784, 312);
            this.fraForm16ARequest.TabIndex = 3;
            this.fraForm16ARequest.Text = "Download Form 16A";
            this.fraForm16ARequest.UseVisualStyleBackColor = true;
            // 
            // fraReqForm16
            // 
            this.fraReqForm16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fraReqForm16.Controls.Add(this.panel23);
            this.fraReqForm16.Controls.Add(this.panel24);
            this.fraReqForm16.Controls.Add(this.panel25);
            this.fraReqForm16.Controls.Add(this.panel26);
            this.fraReqForm16.Controls.Add(this.panel27);
            this.fraReqForm16.Controls.Add(this.panel28);
            this.fraReqForm16.Controls.Add(this.panel29);
            this.fraReqForm16.Controls.Add(this.cmdConfirm16);
            this.fraReqForm16.Controls.Add(this.button2);
            this.fraReqForm16.Controls.Add(this.label55);
            this.fraReqForm16.Controls.Add(this.label56);
            this.fraReqForm16.Controls.Add(this.label57);
            this.fraReqForm16.Controls.Add(this.txtPan216);
            this.fraReqForm16.Controls.Add(this.txtDedAmt316);
            this.fraReqForm16.Controls.Add(this.txtDedAmt116);
            this.fraReqForm16.Controls.Add(this.txtPan316);
            this.fraReqForm16.Controls.Add(this.txtDedAmt216);
            this.fraReqForm16.Controls.Add(this.txtPan116);
            this.fraReqForm16.Controls.Add(this.label58);
            this.fraReqForm16.Controls.Add(this.label59);
            this.fraReqForm16.Controls.Add(this.label60);
            this.fraReqForm16.Controls.Add(this.txtDateofDeposit16);
            this.fraReqForm16.Controls.Add(this.txtChallamt16);
            this.fraReqForm16.Controls.Add(this.txtBsrCode16);
            this.fraReqForm16.Controls.Add(this.cmbChallnSrno16);
            this.fraReqForm16.Controls.Add(this.label61);
            this.fraReqForm16.Controls.Add(this.label62);
            this.fraReqForm16.Controls.Add(this.label63);
            this.fraReqForm16.Controls.Add(this.label64);
            this.fraReqForm16.Controls.Add(this.label65);
            this.fraReqForm16.Controls.Add(this.txtPrn16);
            this.fraReqForm16.Controls.Add(this.txtFinYr16);
            this.fraReqForm16.Controls.Add(this.label66);
            this.fraReqForm16.Controls.Add(this.label68);
            this.fraReqForm16.Controls.Add(this.label69);
            this.fraReqForm16.Controls.Add(this.label70);
            this.fraReqForm16.Location = new System.Drawing.Point(10, 8);
            this.fraReqForm16.Name = "fraReqForm16";
            this.fraReqForm16.Size = new System.Drawing.Size(766, 294);
            this.fraReqForm16.TabIndex = 32;
            this.fraReqForm16.Visible = false;
            // 
            // panel23
            // 
            this.panel23.BackColor = System.Drawing.Color.Black;
            this.panel23.Location = new System.Drawing.Point(468, 70);
            this.panel23.Name = "panel23";
            this.panel23.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panel23.Size = new System.Drawing.Size(1, 224);
            this.panel23.TabIndex = 27;
            // 
            // panel24
            // 
            this.panel24.BackColor = System.Drawing.Color.Black;
            this.panel24.Location = new System.Drawing.Point(468, 174);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(327, 1);
            this.panel24.TabIndex = 26;
            // 
            // panel25
            // 
            this.panel25.BackColor = System.Drawing.Color.Black;
            this.panel25.Location = new System.Drawing.Point(469, 138);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(326, 1);
            this.panel25.TabIndex = 25;
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.Color.Black;
            this.panel26.Location = new System.Drawing.Point(242, 105);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(552, 1);
            this.panel26.TabIndex = 24;
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.Color.Black;
            this.panel27.Location = new System.Drawing.Point(242, 41);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(1, 253);
            this.panel27.TabIndex = 23;
            // 
            // panel28
            // 
            this.panel28.BackColor = System.Drawing.Color.Black;
            this.panel28.Location = new System.Drawing.Point(1, 68);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(768, 1);
            this.panel28.TabIndex = 22;
            // 
            // panel29
            // 
            this.panel29.BackColor = System.Drawing.Color.Black;
            this.panel29.Location = new System.Drawing.Point(1, 40);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(767, 1);
            this.panel29.TabIndex = 21;
            // 
            // cmdConfirm16
            // 
            this.cmdConfirm16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdConfirm16.BackgroundImage")));
            this.cmdConfirm16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdConfirm16.Font = new System.Drawing.Font("Arial", 9F);
            this.cmdConfirm16.Location = new System.Drawing.Point(672, 250);
            this.cmdConfirm16.Name = "cmdConfirm16";
            this.cmdConfirm16.Size = new System.Drawing.Size(86, 34);
            this.cmdConfirm16.TabIndex = 15;
            this.cmdConfirm16.Text = "&Submit";
            this.cmdConfirm16.UseVisualStyleBackColor = true;
            this.cmdConfirm16.Click += new System.EventHandler(this.cmdConfirm16_Click);
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button2.Font = new System.Drawing.Font("Arial", 9F);
            this.button2.Location = new System.Drawing.Point(578, 250);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 34);
            this.button2.TabIndex = 15;
            this.button2.Text = "&Back";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(480, 186);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(13, 14);
            this.label55.TabIndex = 12;
            this.label55.Text = "3";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(480, 148);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(13, 14);
            this.label56.TabIndex = 12;
            this.label56.Text = "2";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(480, 115);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(13, 14);
            this.label57.TabIndex = 12;
            this.label57.Text = "1";
            // 
            // txtPan216
            // 
            this.txtPan216.Enabled = false;
            this.txtPan216.Location = new System.Drawing.Point(515, 145);
            this.txtPan216.Name = "txtPan216";
            this.txtPan216.Size = new System.Drawing.Size(81, 20);
            this.txtPan216.TabIndex = 14;
            // 
            // txtDedAmt316
            // 
            this.txtDedAmt316.Enabled = false;
            this.txtDedAmt316.Location = new System.Drawing.Point(612, 183);
            this.txtDedAmt316.Name = "txtDedAmt316";
            this.txtDedAmt316.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt316.TabIndex = 14;
            // 
            // txtDedAmt116
            // 
            this.txtDedAmt116.Enabled = false;
            this.txtDedAmt116.Location = new System.Drawing.Point(612, 112);
            this.txtDedAmt116.Name = "txtDedAmt116";
            this.txtDedAmt116.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt116.TabIndex = 14;
            // 
            // txtPan316
            // 
            this.txtPan316.Enabled = false;
            this.txtPan316.Location = new System.Drawing.Point(515, 183);
            this.txtPan316.Name = "txtPan316";
            this.txtPan316.Size = new System.Drawing.Size(81, 20);
            this.txtPan316.TabIndex = 14;
            // 
            // txtDedAmt216
            // 
            this.txtDedAmt216.Enabled = false;
            this.txtDedAmt216.Location = new System.Drawing.Point(612, 145);
            this.txtDedAmt216.Name = "txtDedAmt216";
            this.txtDedAmt216.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt216.TabIndex = 14;
            // 
            // txtPan116
            // 
            this.txtPan116.Enabled = false;
            this.txtPan116.Location = new System.Drawing.Point(515, 112);
            this.txtPan116.Name = "txtPan116";
            this.txtPan116.Size = new System.Drawing.Size(81, 20);
            this.txtPan116.TabIndex = 14;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label58.Location = new System.Drawing.Point(601, 81);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(109, 13);
            this.label58.TabIndex = 11;
            this.label58.Text = "Deducted Amount";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label59.Location = new System.Drawing.Point(489, 81);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(86, 13);
            this.label59.TabIndex = 11;
            this.label59.Text = "Deductee PAN";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label60.Location = new System.Drawing.Point(310, 81);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(92, 13);
            this.label60.TabIndex = 11;
            this.label60.Text = "Challan details ";
            // 
            // txtDateofDeposit16
            // 
            this.txtDateofDeposit16.Enabled = false;
            this.txtDateofDeposit16.Location = new System.Drawing.Point(373, 211);
            this.txtDateofDeposit16.Name = "txtDateofDeposit16";
            this.txtDateofDeposit16.Size = new System.Drawing.Size(81, 20);
            this.txtDateofDeposit16.TabIndex = 14;
            // 
            // txtChallamt16
            // 
            this.txtChallamt16.Enabled = false;
            this.txtChallamt16.Location = new System.Drawing.Point(373, 185);
            this.txtChallamt16.Name = "txtChallamt16";
            this.txtChallamt16.Size = new System.Drawing.Size(81, 20);
            this.txtChallamt16.TabIndex = 14;
            // 
            // txtBsrCode16
            // 
            this.txtBsrCode16.Enabled = false;
            this.txtBsrCode16.Location = new System.Drawing.Point(373, 157);
            this.txtBsrCode16.Name = "txtBsrCode16";
            this.txtBsrCode16.Size = new System.Drawing.Size(81, 20);
            this.txtBsrCode16.TabIndex = 14;
            // 
            // cmbChallnSrno16
            // 
            this.cmbChallnSrno16.FormattingEnabled = true;
            this.cmbChallnSrno16.Location = new System.Drawing.Point(373, 127);
            this.cmbChallnSrno16.Name = "cmbChallnSrno16";
            this.cmbChallnSrno16.Size = new System.Drawing.Size(81, 22);
            this.cmbChallnSrno16.TabIndex = 13;
            this.cmbChallnSrno16.SelectedIndexChanged += new System.EventHandler(this.cmbChallnSrno16_SelectedIndexChanged);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(247, 214);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(84, 14);
            this.label61.TabIndex = 12;
            this.label61.Text = "Date of Deposit ";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(247, 188);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(120, 14);
            this.label62.TabIndex = 12;
            this.label62.Text = "Challan Deposit Amount";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(247, 160);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(56, 14);
            this.label63.TabIndex = 12;
            this.label63.Text = "BSR Code\r\n";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(247, 131);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(112, 14);
            this.label64.TabIndex = 12;
            this.label64.Text = "Challan Serial Number";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label65.Location = new System.Drawing.Point(415, 48);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(132, 13);
            this.label65.TabIndex = 11;
            this.label65.Text = "Details for Verification";
            // 
            // txtPrn16
            // 
            this.txtPrn16.Enabled = false;
            this.txtPrn16.Location = new System.Drawing.Point(135, 157);
            this.txtPrn16.Name = "txtPrn16";
            this.txtPrn16.Size = new System.Drawing.Size(80, 20);
            this.txtPrn16.TabIndex = 10;
            // 
            // txtFinYr16
            // 
            this.txtFinYr16.Enabled = false;
            this.txtFinYr16.Location = new System.Drawing.Point(135, 81);
            this.txtFinYr16.Name = "txtFinYr16";
            this.txtFinYr16.Size = new System.Drawing.Size(80, 20);
            this.txtFinYr16.TabIndex = 7;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(17, 160);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(104, 14);
            this.label66.TabIndex = 6;
            this.label66.Text = "PRN / Token Number";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(17, 84);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(75, 14);
            this.label68.TabIndex = 3;
            this.label68.Text = "Financial Year";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.Location = new System.Drawing.Point(44, 48);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(122, 13);
            this.label69.TabIndex = 2;
            this.label69.Text = "Form 16 Request for";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label70.ForeColor = System.Drawing.Color.Blue;
            this.label70.Location = new System.Drawing.Point(187, 9);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(448, 14);
            this.label70.TabIndex = 0;
            this.label70.Text = "Do not close / interrupt till File Request message appears on the screen";
            // 
            // mshflxForm16
            // 
            this.mshflxForm16.AllowUserToOrderColumns = true;
            this.mshflxForm16.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mshflxForm16.Location = new System.Drawing.Point(10, 8);
            this.mshflxForm16.Name = "mshflxForm16";
            this.mshflxForm16.Size = new System.Drawing.Size(766, 294);
            this.mshflxForm16.TabIndex = 33;
            this.mshflxForm16.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mshflxForm16_CellClick);
            // 
            // fraReqForm16a
            // 
            this.fraReqForm16a.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fraReqForm16a.Controls.Add(this.Panel15);
            this.fraReqForm16a.Controls.Add(this.Panel13);
            this.fraReqForm16a.Controls.Add(this.Panel14);
            this.fraReqForm16a.Controls.Add(this.Panel9);
            this.fraReqForm16a.Controls.Add(this.Panel10);
            this.fraReqForm16a.Controls.Add(this.Panel11);
            this.fraReqForm16a.Controls.Add(this.Panel12);
            this.fraReqForm16a.Controls.Add(this.Label52);
            this.fraReqForm16a.Controls.Add(this.cmdConfirm16a);
            this.fraReqForm16a.Controls.Add(this.cmdBack16a);
            this.fraReqForm16a.Controls.Add(this.label20);
            this.fraReqForm16a.Controls.Add(this.label21);
            this.fraReqForm16a.Controls.Add(this.label22);
            this.fraReqForm16a.Controls.Add(this.txtPan216a);
            this.fraReqForm16a.Controls.Add(this.txtDedAmt316a);
            this.fraReqForm16a.Controls.Add(this.txtDedAmt116a);
            this.fraReqForm16a.Controls.Add(this.txtPan316a);
            this.fraReqForm16a.Controls.Add(this.txtDedAmt216a);
            this.fraReqForm16a.Controls.Add(this.txtPan116a);
            this.fraReqForm16a.Controls.Add(this.label23);
            this.fraReqForm16a.Controls.Add(this.label24);
            this.fraReqForm16a.Controls.Add(this.label25);
            this.fraReqForm16a.Controls.Add(this.txtDateofDeposit16a);
            this.fraReqForm16a.Controls.Add(this.txtChallamt16a);
            this.fraReqForm16a.Controls.Add(this.txtBsrCode16a);
            this.fraReqForm16a.Controls.Add(this.cmbChallnSrno16a);
            this.fraReqForm16a.Controls.Add(this.label26);
            this.fraReqForm16a.Controls.Add(this.label27);
            this.fraReqForm16a.Controls.Add(this.label28);
            this.fraReqForm16a.Controls.Add(this.label29);
            this.fraReqForm16a.Controls.Add(this.label30);
            this.fraReqForm16a.Controls.Add(this.txtPrn16a);
            this.fraReqForm16a.Controls.Add(this.txtFormNo16a);
            this.fraReqForm16a.Controls.Add(this.txtQuarter16a);
            this.fraReqForm16a.Controls.Add(this.txtFinYr16a);
            this.fraReqForm16a.Controls.Add(this.label31);
            this.fraReqForm16a.Controls.Add(this.label32);
            this.fraReqForm16a.Controls.Add(this.label33);
            this.fraReqForm16a.Controls.Add(this.label34);
            this.fraReqForm16a.Controls.Add(this.label35);
            this.fraReqForm16a.Location = new System.Drawing.Point(10, 8);
            this.fraReqForm16a.Name = "fraReqForm16a";
            this.fraReqForm16a.Size = new System.Drawing.Size(766, 294);
            this.fraReqForm16a.TabIndex = 15;
            this.fraReqForm16a.Visible = false;
            // 
            // Panel15
            // 
            this.Panel15.BackColor = System.Drawing.Color.Black;
            this.Panel15.Location = new System.Drawing.Point(468, 70);
            this.Panel15.Name = "Panel15";
            this.Panel15.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Panel15.Size = new System.Drawing.Size(1, 222);
            this.Panel15.TabIndex = 27;
            // 
            // Panel13
            // 
            this.Panel13.BackColor = System.Drawing.Color.Black;
            this.Panel13.Location = new System.Drawing.Point(468, 174);
            this.Panel13.Name = "Panel13";
            this.Panel13.Size = new System.Drawing.Size(327, 1);
            this.Panel13.TabIndex = 26;
            // 
            // Panel14
            // 
            this.Panel14.BackColor = System.Drawing.Color.Black;
            this.Panel14.Location = new System.Drawing.Point(469, 138);
            this.Panel14.Name = "Panel14";
            this.Panel14.Size = new System.Drawing.Size(326, 1);
            this.Panel14.TabIndex = 25;
            // 
            // Panel9
            // 
            this.Panel9.BackColor = System.Drawing.Color.Black;
            this.Panel9.Location = new System.Drawing.Point(242, 105);
            this.Panel9.Name = "Panel9";
            this.Panel9.Size = new System.Drawing.Size(552, 1);
            this.Panel9.TabIndex = 24;
            // 
            // Panel10
            // 
            this.Panel10.BackColor = System.Drawing.Color.Black;
            this.Panel10.Location = new System.Drawing.Point(242, 41);
            this.Panel10.Name = "Panel10";
            this.Panel10.Size = new System.Drawing.Size(1, 251);
            this.Panel10.TabIndex = 23;
            // 
            // Panel11
            // 
            this.Panel11.BackColor = System.Drawing.Color.Black;
            this.Panel11.Location = new System.Drawing.Point(1, 68);
            this.Panel11.Name = "Panel11";
            this.Panel11.Size = new System.Drawing.Size(768, 1);
            this.Panel11.TabIndex = 22;
            // 
            // Panel12
            // 
            this.Panel12.BackColor = System.Drawing.Color.Black;
            this.Panel12.Location = new System.Drawing.Point(1, 40);
            this.Panel12.Name = "Panel12";
            this.Panel12.Size = new System.Drawing.Size(767, 1);
            this.Panel12.TabIndex = 21;
            // 
            // Label52
            // 
            this.Label52.AutoSize = true;
            this.Label52.Location = new System.Drawing.Point(17, 134);
            this.Label52.Name = "Label52";
            this.Label52.Size = new System.Drawing.Size(71, 14);
            this.Label52.TabIndex = 16;
            this.Label52.Text = "Form Number";
            // 
            // cmdConfirm16a
            // 
            this.cmdConfirm16a.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdConfirm16a.BackgroundImage")));
            this.cmdConfirm16a.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdConfirm16a.Font = new System.Drawing.Font("Arial", 9F);
            this.cmdConfirm16a.Location = new System.Drawing.Point(673, 250);
            this.cmdConfirm16a.Name = "cmdConfirm16a";
            this.cmdConfirm16a.Size = new System.Drawing.Size(86, 34);
            this.cmdConfirm16a.TabIndex = 15;
            this.cmdConfirm16a.Text = "&Submit";
            this.cmdConfirm16a.UseVisualStyleBackColor = true;
            this.cmdConfirm16a.Click += new System.EventHandler(this.cmdConfirm16a_Click);
            // 
            // cmdBack16a
            // 
            this.cmdBack16a.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBack16a.BackgroundImage")));
            this.cmdBack16a.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdBack16a.Font = new System.Drawing.Font("Arial", 9F);
            this.cmdBack16a.Location = new System.Drawing.Point(582, 250);
            this.cmdBack16a.Name = "cmdBack16a";
            this.cmdBack16a.Size = new System.Drawing.Size(86, 34);
            this.cmdBack16a.TabIndex = 15;
            this.cmdBack16a.Text = "&Back";
            this.cmdBack16a.UseVisualStyleBackColor = true;
            this.cmdBack16a.Click += new System.EventHandler(this.cmdBack16a_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(480, 186);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(13, 14);
            this.label20.TabIndex = 12;
            this.label20.Text = "3";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(480, 148);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(13, 14);
            this.label21.TabIndex = 12;
            this.label21.Text = "2";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(480, 115);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(13, 14);
            this.label22.TabIndex = 12;
            this.label22.Text = "1";
            // 
            // txtPan216a
            // 
            this.txtPan216a.Enabled = false;
            this.txtPan216a.Location = new System.Drawing.Point(515, 145);
            this.txtPan216a.Name = "txtPan216a";
            this.txtPan216a.Size = new System.Drawing.Size(81, 20);
            this.txtPan216a.TabIndex = 14;
            // 
            // txtDedAmt316a
            // 
            this.txtDedAmt316a.Enabled = false;
            this.txtDedAmt316a.Location = new System.Drawing.Point(612, 183);
            this.txtDedAmt316a.Name = "txtDedAmt316a";
            this.txtDedAmt316a.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt316a.TabIndex = 14;
            // 
            // txtDedAmt116a
            // 
            this.txtDedAmt116a.Enabled = false;
            this.txtDedAmt116a.Location = new System.Drawing.Point(612, 112);
            this.txtDedAmt116a.Name = "txtDedAmt116a";
            this.txtDedAmt116a.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt116a.TabIndex = 14;
            // 
            // txtPan316a
            // 
            this.txtPan316a.Enabled = false;
            this.txtPan316a.Location = new System.Drawing.Point(515, 183);
            this.txtPan316a.Name = "txtPan316a";
            this.txtPan316a.Size = new System.Drawing.Size(81, 20);
            this.txtPan316a.TabIndex = 14;
            // 
            // txtDedAmt216a
            // 
            this.txtDedAmt216a.Enabled = false;
            this.txtDedAmt216a.Location = new System.Drawing.Point(612, 145);
            this.txtDedAmt216a.Name = "txtDedAmt216a";
            this.txtDedAmt216a.Size = new System.Drawing.Size(81, 20);
            this.txtDedAmt216a.TabIndex = 14;
            // 
            // txtPan116a
            // 
            this.txtPan116a.Enabled = false;
            this.txtPan116a.Location = new System.Drawing.Point(515, 112);
            this.txtPan116a.Name = "txtPan116a";
            this.txtPan116a.Size = new System.Drawing.Size(81, 20);
            this.txtPan116a.TabIndex = 14;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label23.Location = new System.Drawing.Point(601, 81);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(109, 13);
            this.label23.TabIndex = 11;
            this.label23.Text = "Deducted Amount";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label24.Location = new System.Drawing.Point(489, 81);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(86, 13);
            this.label24.TabIndex = 11;
            this.label24.Text = "Deductee PAN";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label25.Location = new System.Drawing.Point(310, 81);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(92, 13);
            this.label25.TabIndex = 11;
            this.label25.Text = "Challan details ";
            // 
            // txtDateofDeposit16a
            // 
            this.txtDateofDeposit16a.Enabled = false;
            this.txtDateofDeposit16a.Location = new System.Drawing.Point(373, 211);
            this.txtDateofDeposit16a.Name = "txtDateofDeposit16a";
            this.txtDateofDeposit16a.Size = new System.Drawing.Size(81, 20);
            this.txtDateofDeposit16a.TabIndex = 14;
            // 
            // txtChallamt16a
            // 
            this.txtChallamt16a.Enabled = false;
            this.txtChallamt16a.Location = new System.Drawing.Point(373, 185);
            this.txtChallamt16a.Name = "txtChallamt16a";
            this.txtChallamt16a.Size = new System.Drawing.Size(81, 20);
            this.txtChallamt16a.TabIndex = 14;
            // 
            // txtBsrCode16a
            // 
            this.txtBsrCode16a.Enabled = false;
            this.txtBsrCode16a.Location = new System.Drawing.Point(373, 157);
            this.txtBsrCode16a.Name = "txtBsrCode16a";
            this.txtBsrCode16a.Size = new System.Drawing.Size(81, 20);
            this.txtBsrCode16a.TabIndex = 14;
            // 
            // cmbChallnSrno16a
            // 
            this.cmbChallnSrno16a.FormattingEnabled = true;
            this.cmbChallnSrno16a.Location = new System.Drawing.Point(373, 127);
            this.cmbChallnSrno16a.Name = "cmbChallnSrno16a";
            this.cmbChallnSrno16a.Size = new System.Drawing.Size(81, 22);
            this.cmbChallnSrno16a.TabIndex = 13;
            this.cmbChallnSrno16a.SelectedIndexChanged += new System.EventHandler(this.cmbChallnSrno16a_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(247, 214);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(84, 14);
            this.label26.TabIndex = 12;
            this.label26.Text = "Date of Deposit ";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(247, 188);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(120, 14);
            this.label27.TabIndex = 12;
            this.label27.Text = "Challan Deposit Amount";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(247, 160);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(56, 14);
            this.label28.TabIndex = 12;
            this.label28.Text = "BSR Code\r\n";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(247, 131);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(112, 14);
            this.label29.TabIndex = 12;
            this.label29.Text = "Challan Serial Number";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label30.Location = new System.Drawing.Point(415, 48);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(132, 13);
            this.label30.TabIndex = 11;
            this.label30.Text = "Details for Verification";
            // 
            // txtPrn16a
            // 
            this.txtPrn16a.Enabled = false;
            this.txtPrn16a.Location = new System.Drawing.Point(135, 157);
            this.txtPrn16a.Name = "txtPrn16a";
            this.txtPrn16a.Size = new System.Drawing.Size(80, 20);
            this.txtPrn16a.TabIndex = 10;
            // 
            // txtFormNo16a
            // 
            this.txtFormNo16a.Enabled = false;
            this.txtFormNo16a.Location = new System.Drawing.Point(135, 131);
            this.txtFormNo16a.Name = "txtFormNo16a";
            this.txtFormNo16a.Size = new System.Drawing.Size(80, 20);
            this.txtFormNo16a.TabIndex = 9;
            // 
            // txtQuarter16a
            // 
            this.txtQuarter16a.Enabled = false;
            this.txtQuarter16a.Location = new System.Drawing.Point(135, 105);
            this.txtQuarter16a.Name = "txtQuarter16a";
            this.txtQuarter16a.Size = new System.Drawing.Size(80, 20);
            this.txtQuarter16a.TabIndex = 8;
            // 
            // txtFinYr16a
            // 
            this.txtFinYr16a.Enabled = false;
            this.txtFinYr16a.Location = new System.Drawing.Point(135, 81);
            this.txtFinYr16a.Name = "txtFinYr16a";
            this.txtFinYr16a.Size = new System.Drawing.Size(80, 20);
            this.txtFinYr16a.TabIndex = 7;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(17, 160);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(104, 14);
            this.label31.TabIndex = 6;
            this.label31.Text = "PRN / Token Number";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(17, 110);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 14);
            this.label32.TabIndex = 4;
            this.label32.Text = "Quarter   ";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(17, 84);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(75, 14);
            this.label33.TabIndex = 3;
            this.label33.Text = "Financial Year";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(44, 48);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(130, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "Form 16A Request for";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Location = new System.Drawing.Point(187, 9);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(448, 14);
            this.label35.TabIndex = 0;
            this.label35.Text = "Do not close / interrupt till File Request message appears on the screen";
            // 
            // mshflxForm16a
            // 
            this.mshflxForm16a.AllowUserToOrderColumns = true;
            this.mshflxForm16a.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mshflxForm16a.Location = new System.Drawing.Point(10, 9);
            this.mshflxForm16a.Name = "mshflxForm16a";
            this.mshflxForm16a.Size = new System.Drawing.Size(762, 279);
            this.mshflxForm16a.TabIndex = 7;
            this.mshflxForm16a.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mshflxForm16a_CellClick);
            // 
            // tblJustrpt
            // 
            this.tblJustrpt.Controls.Add(this.pnlJS);
            this.tblJustrpt.Controls.Add(this.msflxJustReport);
            this.tblJustrpt.Location = new System.Drawing.Point(4, 23);
            this.tblJustrpt.Name = "tblJustrpt";
            this.tblJustrpt.Padding = new System.Windows.Forms.Padding(3);
            this.tblJustrpt.Size = new System.Drawing.Size(784, 312);
            this.tblJustrpt.TabIndex = 5;
            this.tblJustrpt.Text = " Justification Report";
            this.tblJustrpt.UseVisualStyleBackColor = true;
            // 
            // pnlJS
            // 
            this.pnlJS.BackColor = System.Drawing.Color.Transparent;
            this.pnlJS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJS.Controls.Add(this.Panel16);
            this.pnlJS.Controls.Add(this.Panel17);
            this.pnlJS.Controls.Add(this.Panel18);
            this.pnlJS.Controls.Add(this.Panel19);
            this.pnlJS.Controls.Add(this.Panel20);
            this.pnlJS.Controls.Add(this.Panel21);
            this.pnlJS.Controls.Add(this.Panel22);
            this.pnlJS.Controls.Add(this.btnSubmitJS);
            this.pnlJS.Controls.Add(this.btnBackJS);
            this.pnlJS.Controls.Add(this.label36);
            this.pnlJS.Controls.Add(this.label37);
            this.pnlJS.Controls.Add(this.label38);
            this.pnlJS.Controls.Add(this.txtPan2JS);
            this.pnlJS.Controls.Add(this.txtAmt3JS);
            this.pnlJS.Controls.Add(this.txtAmt1JS);
            this.pnlJS.Controls.Add(this.txtPan3JS);
            this.pnlJS.Controls.Add(this.txtAmt2JS);
            this.pnlJS.Controls.Add(this.txtPan1JS);
            this.pnlJS.Controls.Add(this.label39);
            this.pnlJS.Controls.Add(this.label40);
            this.pnlJS.Controls.Add(this.label41);
            this.pnlJS.Controls.Add(this.txtDepositDateJS);
            this.pnlJS.Controls.Add(this.txtDepositAmtJS);
            this.pnlJS.Controls.Add(this.txtBSRJS);
            this.pnlJS.Controls.Add(this.cmbChlnSRJS);
            this.pnlJS.Controls.Add(this.label42);
            this.pnlJS.Controls.Add(this.label43);
            this.pnlJS.Controls.Add(this.label44);
            this.pnlJS.Controls.Add(this.label45);
            this.pnlJS.Controls.Add(this.label46);
            this.pnlJS.Controls.Add(this.txtPRNJS);
            this.pnlJS.Controls.Add(this.txtFrNoJS);
            this.pnlJS.Controls.Add(this.txtQrtJS);
            this.pnlJS.Controls.Add(this.txtFYJS);
            this.pnlJS.Controls.Add(this.label47);
            this.pnlJS.Controls.Add(this.label48);
            this.pnlJS.Controls.Add(this.label49);
            this.pnlJS.Controls.Add(this.label50);
            this.pnlJS.Controls.Add(this.label51);
            this.pnlJS.Controls.Add(this.label53);
            this.pnlJS.Location = new System.Drawing.Point(10, 8);
            this.pnlJS.Name = "pnlJS";
            this.pnlJS.Size = new System.Drawing.Size(766, 294);
            this.pnlJS.TabIndex = 6;
            this.pnlJS.Visible = false;
            // 
            // Panel16
            // 
            this.Panel16.BackColor = System.Drawing.Color.Black;
            this.Panel16.Location = new System.Drawing.Point(468, 174);
            this.Panel16.Name = "Panel16";
            this.Panel16.Size = new System.Drawing.Size(297, 1);
            this.Panel16.TabIndex = 22;
            // 
            // Panel17
            // 
            this.Panel17.BackColor = System.Drawing.Color.Black;
            this.Panel17.Location = new System.Drawing.Point(469, 138);
            this.Panel17.Name = "Panel17";
            this.Panel17.Size = new System.Drawing.Size(295, 1);
            this.Panel17.TabIndex = 21;
            // 
            // Panel18
            // 
            this.Panel18.BackColor = System.Drawing.Color.Black;
            this.Panel18.Location = new System.Drawing.Point(242, 105);
            this.Panel18.Name = "Panel18";
            this.Panel18.Size = new System.Drawing.Size(522, 1);
            this.Panel18.TabIndex = 20;
            // 
            // Panel19
            // 
            this.Panel19.BackColor = System.Drawing.Color.Black;
            this.Panel19.Location = new System.Drawing.Point(468, 70);
            this.Panel19.Name = "Panel19";
            this.Panel19.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Panel19.Size = new System.Drawing.Size(1, 223);
            this.Panel19.TabIndex = 19;
            // 
            // Panel20
            // 
            this.Panel20.BackColor = System.Drawing.Color.Black;
            this.Panel20.Location = new System.Drawing.Point(242, 41);
            this.Panel20.Name = "Panel20";
            this.Panel20.Size = new System.Drawing.Size(1, 252);
            this.Panel20.TabIndex = 18;
            // 
            // Panel21
            // 
            this.Panel21.BackColor = System.Drawing.Color.Black;
            this.Panel21.Location = new System.Drawing.Point(0, 69);
            this.Panel21.Name = "Panel21";
            this.Panel21.Size = new System.Drawing.Size(764, 1);
            this.Panel21.TabIndex = 17;
            // 
            // Panel22
            // 
            this.Panel22.BackColor = System.Drawing.Color.Black;
            this.Panel22.Location = new System.Drawing.Point(0, 40);
            this.Panel22.Name = "Panel22";
            this.Panel22.Size = new System.Drawing.Size(765, 1);
            this.Panel22.TabIndex = 16;
            // 
            // btnSubmitJS
            // 
            this.btnSubmitJS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubmitJS.BackgroundImage")));
            this.btnSubmitJS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSubmitJS.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSubmitJS.Location = new System.Drawing.Point(672, 250);
            this.btnSubmitJS.Name = "btnSubmitJS";
            this.btnSubmitJS.Size = new System.Drawing.Size(86, 34);
            this.btnSubmitJS.TabIndex = 15;
            this.btnSubmitJS.Text = "&Submit";
            this.btnSubmitJS.UseVisualStyleBackColor = true;
            this.btnSubmitJS.Click += new System.EventHandler(this.btnSubmitJS_Click);
            // 
            // btnBackJS
            // 
            this.btnBackJS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBackJS.BackgroundImage")));
            this.btnBackJS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBackJS.Font = new System.Drawing.Font("Arial", 9F);
            this.btnBackJS.Location = new System.Drawing.Point(578, 250);
            this.btnBackJS.Name = "btnBackJS";
            this.btnBackJS.Size = new System.Drawing.Size(86, 34);
            this.btnBackJS.TabIndex = 15;
            this.btnBackJS.Text = "&Back";
            this.btnBackJS.UseVisualStyleBackColor = true;
            this.btnBackJS.Click += new System.EventHandler(this.btnBackJS_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(480, 186);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(13, 14);
            this.label36.TabIndex = 12;
            this.label36.Text = "3";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(480, 148);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(13, 14);
            this.label37.TabIndex = 12;
            this.label37.Text = "2";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(480, 115);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(13, 14);
            this.label38.TabIndex = 12;
            this.label38.Text = "1";
            // 
            // txtPan2JS
            // 
            this.txtPan2JS.Enabled = false;
            this.txtPan2JS.Location = new System.Drawing.Point(515, 145);
            this.txtPan2JS.Name = "txtPan2JS";
            this.txtPan2JS.Size = new System.Drawing.Size(81, 20);
            this.txtPan2JS.TabIndex = 14;
            // 
            // txtAmt3JS
            // 
            this.txtAmt3JS.Enabled = false;
            this.txtAmt3JS.Location = new System.Drawing.Point(612, 183);
            this.txtAmt3JS.Name = "txtAmt3JS";
            this.txtAmt3JS.Size = new System.Drawing.Size(81, 20);
            this.txtAmt3JS.TabIndex = 14;
            // 
            // txtAmt1JS
            // 
            this.txtAmt1JS.Enabled = false;
            this.txtAmt1JS.Location = new System.Drawing.Point(612, 112);
            this.txtAmt1JS.Name = "txtAmt1JS";
            this.txtAmt1JS.Size = new System.Drawing.Size(81, 20);
            this.txtAmt1JS.TabIndex = 14;
            // 
            // txtPan3JS
            // 
            this.txtPan3JS.Enabled = false;
            this.txtPan3JS.Location = new System.Drawing.Point(515, 183);
            this.txtPan3JS.Name = "txtPan3JS";
            this.txtPan3JS.Size = new System.Drawing.Size(81, 20);
            this.txtPan3JS.TabIndex = 14;
            // 
            // txtAmt2JS
            // 
            this.txtAmt2JS.Enabled = false;
            this.txtAmt2JS.Location = new System.Drawing.Point(612, 145);
            this.txtAmt2JS.Name = "txtAmt2JS";
            this.txtAmt2JS.Size = new System.Drawing.Size(81, 20);
            this.txtAmt2JS.TabIndex = 14;
            // 
            // txtPan1JS
            // 
            this.txtPan1JS.Enabled = false;
            this.txtPan1JS.Location = new System.Drawing.Point(515, 112);
            this.txtPan1JS.Name = "txtPan1JS";
            this.txtPan1JS.Size = new System.Drawing.Size(81, 20);
            this.txtPan1JS.TabIndex = 14;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label39.Location = new System.Drawing.Point(601, 81);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(109, 13);
            this.label39.TabIndex = 11;
            this.label39.Text = "Deducted Amount";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label40.Location = new System.Drawing.Point(489, 81);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(86, 13);
            this.label40.TabIndex = 11;
            this.label40.Text = "Deductee PAN";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label41.Location = new System.Drawing.Point(310, 81);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(92, 13);
            this.label41.TabIndex = 11;
            this.label41.Text = "Challan details ";
            // 
            // txtDepositDateJS
            // 
            this.txtDepositDateJS.Enabled = false;
            this.txtDepositDateJS.Location = new System.Drawing.Point(373, 211);
            this.txtDepositDateJS.Name = "txtDepositDateJS";
            this.txtDepositDateJS.Size = new System.Drawing.Size(81, 20);
            this.txtDepositDateJS.TabIndex = 14;
            // 
            // txtDepositAmtJS
            // 
            this.txtDepositAmtJS.Enabled = false;
            this.txtDepositAmtJS.Location = new System.Drawing.Point(373, 185);
            this.txtDepositAmtJS.Name = "txtDepositAmtJS";
            this.txtDepositAmtJS.Size = new System.Drawing.Size(81, 20);
            this.txtDepositAmtJS.TabIndex = 14;
            // 
            // txtBSRJS
            // 
            this.txtBSRJS.Enabled = false;
            this.txtBSRJS.Location = new System.Drawing.Point(373, 157);
            this.txtBSRJS.Name = "txtBSRJS";
            this.txtBSRJS.Size = new System.Drawing.Size(81, 20);
            this.txtBSRJS.TabIndex = 14;
            // 
            // cmbChlnSRJS
            // 
            this.cmbChlnSRJS.FormattingEnabled = true;
            this.cmbChlnSRJS.Location = new System.Drawing.Point(373, 127);
            this.cmbChlnSRJS.Name = "cmbChlnSRJS";
            this.cmbChlnSRJS.Size = new System.Drawing.Size(81, 22);
            this.cmbChlnSRJS.TabIndex = 13;
            this.cmbChlnSRJS.SelectedIndexChanged += new System.EventHandler(this.cmbChlnSRJS_SelectedIndexChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(247, 214);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(84, 14);
            this.label42.TabIndex = 12;
            this.label42.Text = "Date of Deposit ";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(247, 188);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(120, 14);
            this.label43.TabIndex = 12;
            this.label43.Text = "Challan Deposit Amount";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(247, 160);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(56, 14);
            this.label44.TabIndex = 12;
            this.label44.Text = "BSR Code\r\n";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(247, 131);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(112, 14);
            this.label45.TabIndex = 12;
            this.label45.Text = "Challan Serial Number";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label46.Location = new System.Drawing.Point(415, 48);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(132, 13);
            this.label46.TabIndex = 11;
            this.label46.Text = "Details for Verification";
            // 
            // txtPRNJS
            // 
            this.txtPRNJS.Enabled = false;
            this.txtPRNJS.Location = new System.Drawing.Point(135, 157);
            this.txtPRNJS.Name = "txtPRNJS";
            this.txtPRNJS.Size = new System.Drawing.Size(80, 20);
            this.txtPRNJS.TabIndex = 10;
            // 
            // txtFrNoJS
            // 
            this.txtFrNoJS.Enabled = false;
            this.txtFrNoJS.Location = new System.Drawing.Point(135, 131);
            this.txtFrNoJS.Name = "txtFrNoJS";
            this.txtFrNoJS.Size = new System.Drawing.Size(80, 20);
            this.txtFrNoJS.TabIndex = 9;
            // 
            // txtQrtJS
            // 
            this.txtQrtJS.Enabled = false;
            this.txtQrtJS.Location = new System.Drawing.Point(135, 105);
            this.txtQrtJS.Name = "txtQrtJS";
            this.txtQrtJS.Size = new System.Drawing.Size(80, 20);
            this.txtQrtJS.TabIndex = 8;
            // 
            // txtFYJS
            // 
            this.txtFYJS.Enabled = false;
            this.txtFYJS.Location = new System.Drawing.Point(135, 81);
            this.txtFYJS.Name = "txtFYJS";
            this.txtFYJS.Size = new System.Drawing.Size(80, 20);
            this.txtFYJS.TabIndex = 7;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(17, 160);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(104, 14);
            this.label47.TabIndex = 6;
            this.label47.Text = "PRN / Token Number";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(17, 134);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(71, 14);
            this.label48.TabIndex = 5;
            this.label48.Text = "Form Number";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(17, 110);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(53, 14);
            this.label49.TabIndex = 4;
            this.label49.Text = "Quarter   ";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(17, 84);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(75, 14);
            this.label50.TabIndex = 3;
            this.label50.Text = "Financial Year";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(44, 48);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(187, 13);
            this.label51.TabIndex = 2;
            this.label51.Text = "Request Justification Report for";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.ForeColor = System.Drawing.Color.Blue;
            this.label53.Location = new System.Drawing.Point(187, 9);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(448, 14);
            this.label53.TabIndex = 0;
            this.label53.Text = "Do not close / interrupt till File Request message appears on the screen";
            // 
            // msflxJustReport
            // 
            this.msflxJustReport.AllowUserToOrderColumns = true;
            this.msflxJustReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.msflxJustReport.Location = new System.Drawing.Point(10, 8);
            this.msflxJustReport.Name = "msflxJustReport";
            this.msflxJustReport.Size = new System.Drawing.Size(766, 294);
            this.msflxJustReport.TabIndex = 8;
            this.msflxJustReport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.msflxJustReport_CellClick);
            // 
            // tabDownload
            // 
            this.tabDownload.Controls.Add(this.btnView);
            this.tabDownload.Controls.Add(this.btnDownLoad);
            this.tabDownload.Controls.Add(this.dataGridView1);
            this.tabDownload.Location = new System.Drawing.Point(4, 23);
            this.tabDownload.Name = "tabDownload";
            this.tabDownload.Padding = new System.Windows.Forms.Padding(3);
            this.tabDownload.Size = new System.Drawing.Size(784, 312);
            this.tabDownload.TabIndex = 4;
            this.tabDownload.Text = "Downloads";
            this.tabDownload.UseVisualStyleBackColor = true;
            // 
            // btnView
            // 
            this.btnView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnView.BackgroundImage")));
            this.btnView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnView.Font = new System.Drawing.Font("Arial", 9F);
            this.btnView.Location = new System.Drawing.Point(687, 275);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(86, 34);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnDownLoad
            // 
            this.btnDownLoad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDownLoad.BackgroundImage")));
            this.btnDownLoad.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDownLoad.Font = new System.Drawing.Font("Arial", 9F);
            this.btnDownLoad.Location = new System.Drawing.Point(595, 275);
            this.btnDownLoad.Name = "btnDownLoad";
            this.btnDownLoad.Size = new System.Drawing.Size(86, 34);
            this.btnDownLoad.TabIndex = 2;
            this.btnDownLoad.Text = "Download";
            this.btnDownLoad.UseVisualStyleBackColor = true;
            this.btnDownLoad.Visible = false;
            this.btnDownLoad.Click += new System.EventHandler(this.btndownload_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(10, 8);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.Size = new System.Drawing.Size(762, 261);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.webBrowser1);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(784, 312);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.Text = "TRACES Website";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(6, 6);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(771, 282);
            this.webBrowser1.TabIndex = 19;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser1_NewWindow);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(19, 426);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(62, 14);
            this.label54.TabIndex = 21;
            this.label54.Text = "Version 2.0";
            // 
            // lblPlsWait
            // 
            this.lblPlsWait.AutoSize = true;
            this.lblPlsWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlsWait.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblPlsWait.Location = new System.Drawing.Point(323, 421);
            this.lblPlsWait.Name = "lblPlsWait";
            this.lblPlsWait.Size = new System.Drawing.Size(194, 23);
            this.lblPlsWait.TabIndex = 20;
            this.lblPlsWait.Text = "Please Wait............";
            this.lblPlsWait.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(791, 67);
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // frmTRACES
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 449);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.cmdBack16);
            this.Controls.Add(this.lblPlsWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTRACES";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TRACES";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTRACES_FormClosed);
            this.Load += new System.EventHandler(this.frmTRACES_Load);
            this.cmdBack16.ResumeLayout(false);
            this.TDSLogin.ResumeLayout(false);
            this.TDSLogin.PerformLayout();
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.RequestConsolidatedTDSTCSStatement.ResumeLayout(false);
            this.fraReqCon.ResumeLayout(false);
            this.fraReqCon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msflxConsolFile)).EndInit();
            this.tblPANVerify.ResumeLayout(false);
            this.tblPANVerify.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGridPanVerify)).EndInit();
            this.tblValidate197.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtGridCertificate)).EndInit();
            this.fraForm16ARequest.ResumeLayout(false);
            this.fraReqForm16.ResumeLayout(false);
            this.fraReqForm16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mshflxForm16)).EndInit();
            this.fraReqForm16a.ResumeLayout(false);
            this.fraReqForm16a.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mshflxForm16a)).EndInit();
            this.tblJustrpt.ResumeLayout(false);
            this.pnlJS.ResumeLayout(false);
            this.pnlJS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msflxJustReport)).EndInit();
            this.tabDownload.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

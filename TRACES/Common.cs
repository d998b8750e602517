/*
 * Reads a '^'-delimited return file made of FH, BH, CD, DD, SD, S16 and C6A records into in-memory
 * DataTables. It also keeps two small tables, RequestDetail and PANVerificationDetail, in either
 * an OLE DB file database or SQL Server, and fills WinForms controls from them. Connection
 * settings arrive as one '~'-separated string; OpenConn only builds the ConAccess or conSQL
 * object, and later queries reuse whichever one was built last. In GetData the BH record sets
 * strFinYear, creates every table's columns and must come before CD, DD and SD records. FillData
 * and FillDataForSalary turn records into rows, and FillDeducteeData then builds the PAN lists
 * that UpdateDeducteeRecordData and procCheckPANVal read. RSA helpers split text into blocks so
 * that strings of any length can be encrypted and decrypted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Collections;
using System.Security.Cryptography;

namespace TRACES
{
    public class Common
    {
        /// <summary>
        /// Built by OpenConn for the "ACCESS" database type and reused by every OLE DB query and
        /// command here until OpenConn runs again.
        /// </summary>
        public OleDbConnection ConAccess;
        /// <summary>
        /// Built by OpenConn for the "SQL" database type; methods open and close it around each
        /// command, except procInsertInToPANVerifyTable, which leaves it open.
        /// </summary>
        public SqlConnection conSQL;
        /// <summary>
        /// Set from field 4 of the FH record only when that field has exactly 8 characters, turning
        /// ddMMyyyy into dd/MM/yyyy.
        /// </summary>
        public string strSubmittedDate;
        /// <summary>
        /// Form number from field 4 of the BH record. FillData uses it to default an empty Dcode to
        /// "2" for "24Q", CalculateDueDate uses it to treat March differently for "27EQ", and
        /// FillDeducteeData copies it into every dtDDRec row.
        /// </summary>
        public string strFormNo;
        /// <summary>
        /// Row being built by FillData or FillDataForSalary; shared at class level, so the two
        /// methods must not overlap.
        /// </summary>
        public DataRow dr;
        /// <summary>
        /// Six-digit year from BH field 16, for example "201314". The schema methods read it as a
        /// number against 201213 and 201314 to decide which optional columns exist, so it must be
        /// set before those methods run.
        /// </summary>
        public string strFinYear = "";
        /// <summary>
        /// Taken from field 11 of the FH record during the format check in GetData; ChallanDetails
        /// reads characters 4 to 6 of it as a number.
        /// </summary>
        public string strFVUVersion = "";
        /// <summary>
        /// Number of leading fields FillData copies into dtBH. It is 61 or 69 and in both cases
        /// ends with the RHash column.
        /// </summary>
        public int intBHColumnCount = 0;
        public int intCDColumnCount = 0;
        public int intDDColumnCount = 0;
        public int intSalaryColumnCount = 0;
        /// <summary>
        /// Set to true once any CD record has "Y" in field 36 (the "Book Entry" column); it is
        /// never reset to false here.
        /// </summary>
        public bool blnIsBookEntry = false;
        /// <summary>
        /// True when the first two lines of the input file and its ".fvu" sibling differ in field
        /// count, record type or any compared leading field.
        /// </summary>
        public bool blnNoMatched = false;
        public DataTable dtBH = new DataTable("BatchHeader");
        public DataTable dtCD = new DataTable("ChallanDetails");
        public DataTable dtDD = new DataTable("DeducteeDetails");
        public DataTable dtDDRec = new DataTable("DeducteeRecords");
        public DataTable dtSD = new DataTable("SalaryDetails");
        /// <summary>
        /// dtCertValidation carries the same table name as dtDD; it is only filled by
        /// FillDeducteeData, never through FillData.
        /// </summary>
        public DataTable dtCertValidation = new DataTable("DeducteeDetails");
        public string TANDeductor = "";
        public string strDeductorType = "";
        /// <summary>
        /// Running sum of CD field 38 for years from 201213 on, each value rounded to a whole
        /// number first.
        /// </summary>
        public long lngFee = 0;
        /// <summary>
        /// Running sum of CD field 32 (the TotDedTax column) over every CD record with a non-empty
        /// value.
        /// </summary>
        public double dblTotTaxDeducted = 0;


        //To open Conn for database due to multiprovider use
        string strDBType = "";
        string strFinYr = "";
        /// <summary>
        /// Creates a connection object but does not open it; callers open and close it, or let a
        /// data adapter do so. A database type other than "ACCESS" or "SQL" leaves both fields as
        /// they were. With "Windows" authentication SSPI is requested, so the user id and password
        /// in the string are not what authenticates. The OLE DB file path is the named database in
        /// the application's startup folder.
        /// </summary>
        public void OpenConn(string strDataBaseType, string StrDbName, string StrSvrName, string StrAuthentication, string StrSQLUserId, string StrSQLPwd)
        {
            if (strDataBaseType == "ACCESS")
            {
                ConAccess = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "data source=" + Application.StartupPath + "\\" + StrDbName + ";;Persist Security Info=False;Jet OLEDB:Database Password=" + StrSQLPwd);
            }

            if (strDataBaseType == "SQL")
            {
                if (StrAuthentication == "Windows")
                {
                    conSQL = new SqlConnection("user id=" + StrSQLUserId + ";Password=" + StrSQLPwd + ";integrated security=SSPI;initial catalog=" + StrDbName + ";data source=" + StrSvrName + ";");
                }
                else
                {
                    conSQL = new SqlConnection("user id=" + StrSQLUserId + ";Password=" + StrSQLPwd + ";initial catalog=" + StrDbName + ";data source=" + StrSvrName + ";");
                }
            }
        }


        /// <summary>
        /// Runs a select on whichever connection OpenConn built last. A type of "SQL" in any letter
        /// case uses SqlClient, and any other value, including an empty one, falls through to OLE
        /// DB. Fill opens a closed connection and closes it again afterwards, so the caller does
        /// not need to manage the connection state.
        /// </summary>
        public DataSet DsConn(string strDataBaseType, string strQuery)
        {
            DataSet dsResult = new DataSet();
            if (strDataBaseType.ToUpper() == "SQL")
            {
                SqlDataAdapter dscmd = new SqlDataAdapter(strQuery, conSQL);
                dscmd.Fill(dsResult);
                dscmd.Dispose();
            }
            else
            {
                OleDbDataAdapter dscmd = new OleDbDataAdapter(strQuery, ConAccess);
                dscmd.Fill(dsResult);
                dscmd.Dispose();
            }
            return dsResult;
        }


        /// <summary>
        /// Empties the challan fields and all three PAN and amount pairs; procCmbInfoFill calls it
        /// before writing, so a lookup that returns no rows leaves every box blank.
        /// </summary>
        public void procClear(TextBox ctrlBsrCode, TextBox ctrlChallAmt, TextBox ctrlDtDeposit, TextBox ctrlPan1, TextBox ctrlDedAmt1,
                 TextBox ctrlPan2, TextBox ctrlDedAmt2, TextBox ctrlPan3, TextBox ctrlDedAmt3)
        {
            ctrlBsrCode.Text = "";
            ctrlChallAmt.Text = "";
            ctrlDtDeposit.Text = "";
            ctrlPan1.Text = "";
            ctrlDedAmt1.Text = "";
            ctrlPan2.Text = "";
            ctrlDedAmt2.Text = "";
            ctrlPan3.Text = "";
            ctrlDedAmt3.Text = "";
        }


        /// <summary>
        /// The connection string must have at least seven '~'-separated parts: type, database name,
        /// server, authentication, user id, password and financial year. OpenConn runs before the
        /// query, so this method also sets up the connection that later calls reuse.
        /// </summary>
        public DataSet FillDataGrid(string strField, string strOpenConn)
        {
            DataSet dataSet = new DataSet();

            string[] strAryConn = strOpenConn.Split('~');
            OpenConn(strAryConn[0], strAryConn[1], strAryConn[2], strAryConn[3], strAryConn[4], strAryConn[5]);
            dataSet = DsConn(strAryConn[0], strField);
            // Keeping these values lets procCmbInfoFill pick the provider and procSendDet fill the
            // year box without being given the connection string again.
            strDBType = strAryConn[0]; strFinYr = strAryConn[6];
            return dataSet;
        }


        /// <summary>
        /// Rebuilds the combo list from the first column of the query result, skipping values that
        /// are blank after trimming; the provider comes from frmTRACES.dbtype rather than the type
        /// stored here.
        /// </summary>
        public void proCmbChallanSrno(ComboBox ctlName, string strSQL)
        {
            ctlName.Items.Clear();
            DataSet dataSetBank = new DataSet();
            int intBank = 0;
            dataSetBank = DsConn(frmTRACES.dbtype, strSQL);
            for (intBank = 0; intBank <= dataSetBank.Tables[0].Rows.Count - 1; intBank++)
            {
                if (dataSetBank.Tables[0].Rows[intBank][0].ToString().Trim() != "")
                {
                    ctlName.Items.Add(dataSetBank.Tables[0].Rows[intBank][0].ToString());
                }
            }
        }

        /// <summary>
        /// Copies cells 0, 1 and 2 of the grid's current row into the quarter, form and PRN boxes;
        /// a null cell or no current row throws, because ToString is called directly on the value.
        /// </summary>
        public void procSendDet(DataGridView gridView, TextBox txtPRN, TextBox txtFormNo, TextBox txtQuarter, TextBox txtFinYr)
        {
            txtPRN.Text = "";
            txtFormNo.Text = ""; txtQuarter.Text = ""; txtFinYr.Text = "";
            txtFinYr.Text = strFinYr;
            txtQuarter.Text = gridView.Rows[gridView.CurrentRow.Index].Cells[0].Value.ToString();
            txtFormNo.Text = gridView.Rows[gridView.CurrentRow.Index].Cells[1].Value.ToString();
            txtPRN.Text = gridView.Rows[gridView.CurrentRow.Index].Cells[2].Value.ToString();
        }

        /// <summary>
        /// Creates RequestDetail for the chosen provider. If creation fails with the message "Table
        /// 'RequestDetail' already exists", it then tries to add the RequestNo1 column to an
        /// existing table through the OLE DB connection; any failure of that attempt is ignored.
        /// </summary>
        public void procCreateTable(string strConn)
        {
            try
            {
                string[] strAryConn = strConn.Split('~');
                OpenConn(strAryConn[0], strAryConn[1], strAryConn[2], strAryConn[3], strAryConn[4], strAryConn[5]);

                if (strAryConn[0] == "ACCESS")
                {
                    string strquerys = "Create Table RequestDetail(RequestType Text(1),FormNo Text(10),Quarter Text(2),RequestNo number,RequestDt Datetime,RequestNo1 Text(25))";
                    OleDbCommand cmdquerys = new OleDbCommand(strquerys, ConAccess);
                    ConAccess.Open();
                    cmdquerys.ExecuteNonQuery();
                    ConAccess.Close();
                }
                else
                {
                    string strquery = "Create Table RequestDetail(RequestType Varchar(1),FormNo Varchar(10),Quarter Varchar(2),RequestNo numeric,RequestDt Datetime,RequestNo1 Varchar(25))";
                    SqlCommand cmdquery = new SqlCommand(strquery, conSQL);
                    conSQL.Open();
                    cmdquery.ExecuteNonQuery();
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
                // The SQL connection is closed first, so a failed CREATE does not leave it open
                // before the recovery step below.
                if (conSQL != null) conSQL.Close();
                if (ex.Message.Contains("Table 'RequestDetail' already exists"))
                {
                    try
                    {
                        string strquerys = "Alter Table RequestDetail Add RequestNo1 Text(25)";
                        OleDbCommand cmdquerys = new OleDbCommand(strquerys, ConAccess);
                        // Closing an open OLE DB connection before calling Open avoids the
                        // exception Open throws on a connection that is already open.
                        if (ConAccess.State == ConnectionState.Open)
                        {
                            ConAccess.Close();
                        }
                        ConAccess.Open();
                        cmdquerys.ExecuteNonQuery();
                        ConAccess.Close();
                    }
                    catch (Exception ex1) { }
                }
            }
        }

        /// <summary>
        /// Looks up the challan chosen in the combo box, with strQuarter limiting the search to one
        /// quarter. Passing "Y" matches every quarter, because the second condition then compares
        /// "Y" with 'Y'. BSR code, amount and deposit date come from the first row, and at most
        /// three PAN and amount pairs come from the first three rows. Further rows are read but not
        /// shown. Only challans with an amount of 3 or more are returned.
        /// </summary>
        public void procCmbInfoFill(ComboBox ctrlName, string strQuarter, TextBox ctrlBsrCode, TextBox ctrlChallAmt, TextBox ctrlDtDeposit, TextBox ctrlPan1, TextBox ctrlDedAmt1,
        TextBox ctrlPan2, TextBox ctrlDedAmt2, TextBox ctrlPan3, TextBox ctrlDedAmt3)
        {
            DataSet ds = new DataSet();
            int inti = 0;
            // strDBType is set only by FillDataGrid; before that it is empty, which is not
            // "ACCESS", so the SQL branch runs.
            if (strDBType.ToUpper() == "ACCESS")
            {
                OleDbDataAdapter olefilltxtBsr = new OleDbDataAdapter("select distinct challan.Challan as ChallanSrNo,(tran.period) as challan,BSRCode,challan.chlndt as DateofDeposit,challan.amtpaid as ChallanAmt,payee.pan1,tran.tdsamt " +
            " From challan,tran,payee " +
            " where challan.Challan =? and challan.period=tran.period and tran.glcd = payee.glcd and challan.period is not null and challan.amtpaid >=3 and " +
            " (challan.Quarter =? or ? ='Y')", ConAccess);

                // For the "saltds" application the same output columns are read from the challan,
                // Deduction and Employee tables instead.
                if (frmTRACES.AppName == "saltds")
                {
                    olefilltxtBsr = new OleDbDataAdapter("select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan,BSRCode,challan.PayDate as DateofDeposit,challan.chlnamt as ChallanAmt,Employee.pan as pan1," +
                    "Deduction.tdsamt as tdsamt  From challan,Deduction,Employee  where challan.ScrollNo =? and challan.ChallanNo=Deduction.ChallanNo and Deduction.Ecode = Employee.Ecode and challan.ChallanNo is not null and challan.chlnamt >=3 and  (challan.Quarter =? or ? ='Y')", ConAccess);
                }
                // OLE DB parameters are positional, so the order must match the three '?' marks:
                // challan, quarter, then the quarter again for the "= 'Y'" test. The names are
                // ignored.
                olefilltxtBsr.SelectCommand.Parameters.AddWithValue("@Challan", ctrlName.Text.ToString());
                olefilltxtBsr.SelectCommand.Parameters.AddWithValue("@Quarter", strQuarter);
                olefilltxtBsr.SelectCommand.Parameters.AddWithValue("@AllQuarters", strQuarter);
                olefilltxtBsr.Fill(ds);
            }
            else
            {
                SqlDataAdapter olefilltxtBsr = new SqlDataAdapter("select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan,BSRCode,challan.ChallanDate as DateofDeposit,challan.TotalTaxDeposited as ChallanAmt,DeducteeMaster.pan as pan1,Transactions.totaltds as tdsamt  From challan,Transactions,DeducteeMaster " +
            " where challan.BankChlnNo =@Challan and challan.ChallanNo=Transactions.ChallanNo and Transactions.Deducteecode = DeducteeMaster.Deducteecode and challan.ChallanNo is not null and challan.TotalTaxDeposited >= 3 and " +
            " (challan.Quarter =@Quarter or @Quarter ='Y')", conSQL);
                // SqlClient binds by name, so one @Quarter value serves both places it appears in
                // the query.
                olefilltxtBsr.SelectCommand.Parameters.AddWithValue("@Challan", ctrlName.Text.ToString());
                olefilltxtBsr.SelectCommand.Parameters.AddWithValue("@Quarter", strQuarter);
                olefilltxtBsr.Fill(ds);
            }

            procClear(ctrlBsrCode, ctrlChallAmt, ctrlDtDeposit, ctrlPan1, ctrlDedAmt1, ctrlPan2, ctrlDedAmt2, ctrlPan3, ctrlDedAmt3);
            if (ds.Tables[0].Rows.Count > 0)
            {
                ctrlBsrCode.Text = ds.Tables[0].Rows[0]["BsrCode"].ToString();
                ctrlChallAmt.Text = ds.Tables[0].Rows[0]["ChallanAmt"].ToString();
                ctrlDtDeposit.Text = ds.Tables[0].Rows[0]["DateofDeposit"].ToString();
                for (inti = 0; inti <= ds.Tables[0].Rows.Count - 1; inti++)
                {
                    if (inti == 0)
                    {
                        ctrlPan1.Text = ds.Tables[0].Rows[inti]["pan1"].ToString();
                        ctrlDedAmt1.Text = ds.Tables[0].Rows[inti]["tdsamt"].ToString();
                    }
                    if (inti == 1)
                    {
                        ctrlPan2.Text = ds.Tables[0].Rows[inti]["pan1"].ToString();
                        ctrlDedAmt2.Text = ds.Tables[0].Rows[inti]["tdsamt"].ToString();
                    }
                    if (inti == 2)
                    {
                        ctrlPan3.Text = ds.Tables[0].Rows[inti]["pan1"].ToString();
                        ctrlDedAmt3.Text = ds.Tables[0].Rows[inti]["tdsamt"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables every control on the named tab page and greys or blackens its text
        /// to match; a name that matches no page throws a NullReferenceException.
        /// </summary>
        public void procTabLock(TabControl tblCtrl, string strTlbName, bool blnEnable)
        {
            dynamic intCnt = 0;
            intCnt = 0;
            while (intCnt < tblCtrl.TabPages[strTlbName].Controls.Count)
            {
                tblCtrl.TabPages[strTlbName].Controls[intCnt].Enabled = blnEnable;
                if (blnEnable == false)
                {
                    tblCtrl.TabPages[strTlbName].Controls[intCnt].ForeColor = System.Drawing.Color.DarkGray;
                }
                else
                {
                    tblCtrl.TabPages[strTlbName].Controls[intCnt].ForeColor = System.Drawing.Color.Black;
                }

                intCnt++;
            }
        }

        /// <summary>
        /// Returns the first four characters, for example "201314" gives "2013"; a shorter string
        /// throws.
        /// </summary>
        public string GetFYValue(string txt)
        {
            return txt.Substring(0, 4);
        }

        /// <summary>
        /// Drops the first character, parses the rest as an unsigned number and adds 2: "Q1" gives
        /// "3" and "Q4" gives "6". A non-numeric remainder throws.
        /// </summary>
        public string GetQTR(string txt)
        {
            return (Convert.ToUInt32(txt.Trim().Substring(1)) + 2).ToString();
        }

        /// <summary>
        /// Formats a number with two decimals, for example "12.5" gives "12.50" and "7" gives
        /// "7.00"; blank input gives "", and text that is not a number throws.
        /// </summary>
        public string TextToDecimal(string txt)
        {
            if (txt.Trim() != "")
                return string.Format("{0:0.00}", Convert.ToDecimal(txt));
            else
                return "";
        }

        /// <summary>
        /// Makes every column read-only; the loop then colours column 4 blue once there are at
        /// least two rows.
        /// </summary>
        public void procFillGrid(DataGridView grdView)
        {
            int intCol = 0;
            for (intCol = 0; intCol <= grdView.Columns.Count - 1; intCol++)
            {
                grdView.Columns[intCol].ReadOnly = true;
            }
            for (int intRow = 1; intRow <= grdView.RowCount - 1; intRow++)
            {
                grdView.Columns[4].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// For each grid row, reads the latest RequestDt and the highest RequestNo for this request
        /// type, with FormNo taken from cell 1 and Quarter from cell 0, and writes them into cells
        /// 5 and 6. An aggregate query with no matching rows still returns one row of nulls, so
        /// cells become empty rather than throwing.
        /// </summary>
        public void procFillGridVal(DataGridView grdView, Panel pnlName, string strDbName, string strPwd, string strReqType, string dbtype)
        {
            pnlName.Visible = false;
            for (int intRow = 0; intRow <= grdView.RowCount - 1; intRow++)
            {
                DataTable dt = new DataTable();

                if (dbtype == "ACCESS")
                {
                    OleDbDataAdapter olefillgrd;
                    // This adapter builds its own connection from the database name and password,
                    // independent of ConAccess.
                    olefillgrd = new OleDbDataAdapter("SELECT max(RequestDt) AS RequestDt1, max(RequestNo) as RequestNo From RequestDetail WHERE RequestType=? and FormNo=? And Quarter=? and RequestNo is not null", "Provider=Microsoft.Jet.OLEDB.4.0;" + "data source=" + Application.StartupPath + "\\" + strDbName + ";Persist Security Info=False;Jet OLEDB:Database Password=" + strPwd + "");
                    if (frmTRACES.AppName == "saltds")
                    {
                        olefillgrd = new OleDbDataAdapter("SELECT max(RequestDt) AS RequestDt1, max(RequestNo) as RequestNo From RequestDetail WHERE RequestType=? and FormNo=? And Quarter=? and RequestNo is not null", "Provider=Microsoft.Jet.OLEDB.4.0;" + "data source=" + Application.StartupPath + "\\" + strDbName + ";Persist Security Info=False;Jet OLEDB:Database Password=" + strPwd + "");
                    }
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@RequestType", strReqType);
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@FormNo", Convert.ToString(grdView.Rows[intRow].Cells[1].Value));
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@Quarter", Convert.ToString(grdView.Rows[intRow].Cells[0].Value));
                    olefillgrd.Fill(dt);
                }
                else
                {
                    SqlDataAdapter olefillgrd = new SqlDataAdapter("SELECT max(RequestDt) AS RequestDt1, max(RequestNo) as RequestNo From RequestDetail WHERE RequestType=@RequestType and FormNo=@FormNo And Quarter=@Quarter and RequestNo is not null", conSQL);
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@RequestType", strReqType);
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@FormNo", Convert.ToString(grdView.Rows[intRow].Cells[1].Value));
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@Quarter", Convert.ToString(grdView.Rows[intRow].Cells[0].Value));
                    olefillgrd.Fill(dt);
                }

                grdView.Rows[intRow].Cells[5].Value = dt.Rows[0][0].ToString();
                grdView.Rows[intRow].Cells[6].Value = dt.Rows[0][1].ToString();
            }
        }

        /// <summary>
        /// Appends one request row stamped with today's date as a "yyyy/MM/dd" string. Every
        /// failure, from a bad connection string to a missing table, is swallowed, so callers
        /// cannot tell whether the row was written.
        /// </summary>
        public void procInsertInToTable(string strConn, string strReqType, string FormNo, string strQtr, string strReqNo, string strReqNo1)
        {
            try
            {


                string[] strAryConn = strConn.Split('~');
                OpenConn(strAryConn[0], strAryConn[1], strAryConn[2], strAryConn[3], strAryConn[4], strAryConn[5]);

                if (strAryConn[0] == "ACCESS")
                {
                    // The OLE DB values must be added in the same order as the column list,
                    // because the '?' marks are bound by position.
                    string strquerys = "Insert into RequestDetail(RequestType,FormNo,Quarter,RequestNo,RequestDt,RequestNo1)  Values(?,?,?,?,?,?)";
                    OleDbCommand cmdquerys = new OleDbCommand(strquerys, ConAccess);
                    cmdquerys.Parameters.AddWithValue("@RequestType", strReqType.ToString());
                    cmdquerys.Parameters.AddWithValue("@FormNo", FormNo.ToString());
                    cmdquerys.Parameters.AddWithValue("@Quarter", strQtr.ToString());
                    cmdquerys.Parameters.AddWithValue("@RequestNo", strReqNo.ToString());
                    cmdquerys.Parameters.AddWithValue("@RequestDt", System.DateTime.Now.ToString("yyyy/MM/dd"));
                    cmdquerys.Parameters.AddWithValue("@RequestNo1", strReqNo1.ToString());
                    ConAccess.Open();
                    cmdquerys.ExecuteNonQuery();
                    ConAccess.Close();
                }
                else
                {
                    string strquery = "Insert into RequestDetail(RequestType,FormNo,Quarter,RequestNo,RequestDt,RequestNo1)  Values(@RequestType,@FormNo,@Quarter,@RequestNo,@RequestDt,@RequestNo1)";
                    SqlCommand cmdquery = new SqlCommand(strquery, conSQL);
                    cmdquery.Parameters.AddWithValue("@RequestType", strReqType.ToString());
                    cmdquery.Parameters.AddWithValue("@FormNo", FormNo.ToString());
                    cmdquery.Parameters.AddWithValue("@Quarter", strQtr.ToString());
                    cmdquery.Parameters.AddWithValue("@RequestNo", strReqNo.ToString());
                    cmdquery.Parameters.AddWithValue("@RequestDt", System.DateTime.Now.ToString("yyyy/MM/dd"));
                    cmdquery.Parameters.AddWithValue("@RequestNo1", strReqNo1.ToString());
                    conSQL.Open();
                    cmdquery.ExecuteNonQuery();
                    conSQL.Close();
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Appends "message|timestamp" to TRACESLOG.txt, a relative path resolved against the
        /// process's current directory; if the write fails, the user sees a message box instead.
        /// </summary>
        public void WriteLOG(string s)
        {
            try
            {
                File.AppendAllText("TRACESLOG.txt", s + "|" + DateTime.Now.ToString() + Environment.NewLine);
            }
            catch
            {
                MessageBox.Show("Fail to write LOG.");
            }
        }

        /// <summary>
        /// Encrypts with RSA-OAEP using the key in xmlString. Text is encoded as UTF-32, four bytes
        /// per character, and cut into blocks of key bytes minus 42, the OAEP overhead. Example: a
        /// 1024-bit key gives 128-byte blocks and at most 86 bytes each; 50 characters make 200
        /// bytes, so the loop runs for i = 0, 1 and 2 with 86, 86 and 28 bytes. Each cipher block
        /// is byte-reversed, then Base64-encoded, and all of them are concatenated with no
        /// separator.
        /// </summary>
        public string EncryptString(string inputString, int dwKeySize, string xmlString)
        {
            RSACryptoServiceProvider rsaCryptoServiceProvider =
                new RSACryptoServiceProvider(dwKeySize);
            rsaCryptoServiceProvider.FromXmlString(xmlString);
            int keySize = dwKeySize / 8;
            byte[] bytes = Encoding.UTF32.GetBytes(inputString);

            int maxLength = keySize - 42;
            int dataLength = bytes.Length;
            int iterations = dataLength / maxLength;

            StringBuilder stringBuilder = new StringBuilder();
            // The loop runs iterations + 1 times, so a final partial block is always included.
            for (int i = 0; i <= iterations; i++)
            {
                byte[] tempBytes = new byte[
                    (dataLength - maxLength * i > maxLength) ? maxLength :
                                                                dataLength - maxLength * i];
                Buffer.BlockCopy(bytes, maxLength * i, tempBytes, 0,
                                    tempBytes.Length);
                byte[] encryptedBytes =
                                rsaCryptoServiceProvider.Encrypt(tempBytes, true);
                // The reversal here must be matched by the reversal in DecryptString, or
                // decryption fails.
                Array.Reverse(encryptedBytes);
                stringBuilder.Append(Convert.ToBase64String(encryptedBytes));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Undoes EncryptString, so dwKeySize and the key must match those used to encrypt, and
        /// xmlString must hold the private key. Each cipher block is dwKeySize/8 bytes, whose
        /// Base64 length is computed: for 1024 bits, 128 % 3 = 2, so (42 * 4) + 4 = 172 characters.
        /// The input is cut into whole 172-character pieces; a trailing shorter piece is ignored.
        /// Each piece is decoded, byte-reversed, decrypted with OAEP, and the plain bytes are
        /// joined and read back as UTF-32.
        /// </summary>
        public string DecryptString(string inputString, int dwKeySize, string xmlString)
        {
            RSACryptoServiceProvider rsaCryptoServiceProvider
                = new RSACryptoServiceProvider(dwKeySize);
            rsaCryptoServiceProvider.FromXmlString(xmlString);
            int base64BlockSize = ((dwKeySize / 8) % 3 != 0) ?
              (((dwKeySize / 8) / 3) * 4) + 4 : ((dwKeySize / 8) / 3) * 4;
            int iterations = inputString.Length / base64BlockSize;

            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < iterations; i++)
            {
                byte[] encryptedBytes = Convert.FromBase64String(
                     inputString.Substring(base64BlockSize * i, base64BlockSize));
                Array.Reverse(encryptedBytes);
                arrayList.AddRange(rsaCryptoServiceProvider.Decrypt(
                                                     encryptedBytes, true));
            }

            return Encoding.UTF32.GetString(
                      ((byte[])arrayList.ToArray(Type.GetType("System.Byte"))));
        }

        /// <summary>
        /// Creates PANVerificationDetail for the chosen provider. Any failure, including a table
        /// that already exists, only closes whichever connections exist, so calling this again is
        /// harmless.
        /// </summary>
        public void procCreatePanVerifyTable(string strConn)
        {
            try
            {
                string[] strAryConn = strConn.Split('~');
                OpenConn(strAryConn[0], strAryConn[1], strAryConn[2], strAryConn[3], strAryConn[4], strAryConn[5]);

                if (strAryConn[0] == "ACCESS")
                {
                    string strquerys = "Create Table PANVerificationDetail(VerifyDate Datetime,PAN Text(10),Name Text(100),Status Text(10))";
                    OleDbCommand cmdquerys = new OleDbCommand(strquerys, ConAccess);
                    ConAccess.Open();
                    cmdquerys.ExecuteNonQuery();
                    ConAccess.Close();
                }
                else
                {
                    string strquery = "Create Table PANVerificationDetail(VerifyDate Datetime,PAN Varchar(10),Name Varchar(100),Status Varchar(10))";
                    SqlCommand cmdquery = new SqlCommand(strquery, conSQL);
                    conSQL.Open();
                    cmdquery.ExecuteNonQuery();
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
                if (ConAccess != null) ConAccess.Close();
                if (conSQL != null) conSQL.Close();
            }
        }

        /// <summary>
        /// Writes one verification row with today's date as "yyyy/MM/dd", using the connection from
        /// the last OpenConn. It opens the connection only if it is not already open and leaves it
        /// open afterwards. The parameter strDBType hides the field of the same name. Errors are
        /// swallowed.
        /// </summary>
        public void procInsertInToPANVerifyTable(string strDBType, string strPAN, string strName, string strStatus)
        {
            try
            {
                if (strDBType == "ACCESS")
                {
                    string strquerys = "Insert into PANVerificationDetail(PAN,Name,Status,VerifyDate)  Values(?,?,?,?)";
                    OleDbCommand cmdquerys = new OleDbCommand(strquerys, ConAccess);
                    cmdquerys.Parameters.AddWithValue("@PAN", strPAN.ToString());
                    cmdquerys.Parameters.AddWithValue("@Name", strName.ToString());
                    cmdquerys.Parameters.AddWithValue("@Status", strStatus.ToString());
                    cmdquerys.Parameters.AddWithValue("@VerifyDate", System.DateTime.Now.ToString("yyyy/MM/dd"));
                    if (ConAccess.State != ConnectionState.Open) ConAccess.Open();
                    cmdquerys.ExecuteNonQuery();
                }
                else
                {
                    string strquery = "Insert into PANVerificationDetail(PAN,Name,Status,VerifyDate)  Values(@PAN,@Name,@Status,@VerifyDate)";
                    SqlCommand cmdquery = new SqlCommand(strquery, conSQL);
                    cmdquery.Parameters.AddWithValue("@PAN", strPAN.ToString());
                    cmdquery.Parameters.AddWithValue("@Name", strName.ToString());
                    cmdquery.Parameters.AddWithValue("@Status", strStatus.ToString());
                    cmdquery.Parameters.AddWithValue("@VerifyDate", System.DateTime.Now.ToString("yyyy/MM/dd"));
                    if (conSQL.State != ConnectionState.Open) conSQL.Open();
                    cmdquery.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Marks grid row iRow as "Already Verified" in cell 6, with the stored name in cell 5,
        /// when the PAN has been seen before. For the "DNF" and "DNF1" applications it searches
        /// dtDDRec for an Active row instead of the database, so UpdateDeducteeRecordData must have
        /// filled that table first. With no match the row is left as it was.
        /// </summary>
        public void procCheckPANVal(DataGridView grdView, int iRow, string strPAN, string dbtype, string strAppNm)
        {
            if (strAppNm != "DNF" && strAppNm != "DNF1")
            {
                DataTable dt = new DataTable();

                if (dbtype == "ACCESS")
                {
                    OleDbDataAdapter olefillgrd;
                    olefillgrd = new OleDbDataAdapter("SELECT Name from PANVerificationDetail where PAN =?", ConAccess);
                    // A null PAN is passed as an empty string, so it simply finds no rows.
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@PAN", strPAN ?? "");
                    olefillgrd.Fill(dt);
                }
                else
                {
                    SqlDataAdapter olefillgrd = new SqlDataAdapter("SELECT Name from PANVerificationDetail where PAN =@PAN", conSQL);
                    olefillgrd.SelectCommand.Parameters.AddWithValue("@PAN", strPAN ?? "");
                    olefillgrd.Fill(dt);
                }

                if (dt.Rows.Count > 0)
                {
                    grdView.Rows[iRow].Cells[5].Value = dt.Rows[0][0].ToString();
                    grdView.Rows[iRow].Cells[6].Value = "Already Verified";
                }
            }
            else
            {
                if (strAppNm == "DNF" || strAppNm == "DNF1")
                {
                    DataRow[] dr = dtDDRec.Select("PAN ='" + strPAN + "' and status ='Active'");
                    if (dr.Length > 0)
                    {
                        grdView.Rows[iRow].Cells[5].Value = dr[0]["TracesName"].ToString();
                        grdView.Rows[iRow].Cells[6].Value = "Already Verified";
                    }
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL or DataTable filter
        /// literal: "it's" becomes "it''s".
        /// </summary>
        public string RQ(string StrVal)
        {
            return StrVal.Replace("'", "''");
        }

        /// <summary>
        /// The file at strFilePath and a file with the same name but a ".fvu" extension must both
        /// exist, because both readers are opened before any try block. A missing file therefore
        /// throws to the caller. The first pass only compares the files; the second pass reads
        /// strFilePath into the tables.
        /// </summary>
        public void GetData(string strFilePath)
        {
            StreamReader objFVUNew = new StreamReader(Path.ChangeExtension(strFilePath, ".fvu"));
            StreamReader objFVUOld = new StreamReader(strFilePath);
            string strRecord = "";

            #region "Validation of FVU File"
            try
            {
                strRecord = "";

                string[] strOldformat, strNewFormat;
                long intLastField = 0;
                blnNoMatched = false;
                // Only the first two lines are compared, and each must be an FH or BH record in
                // both files. For FH, fields 0 to 9 must be equal; for BH, fields 0 to 17. Any
                // difference sets blnNoMatched and stops the check.
                for (int intRecords = 0; intRecords <= 1; intRecords++)
                {
                    strRecord = objFVUOld.ReadLine();
                    strOldformat = strRecord.Split('^');

                    strRecord = objFVUNew.ReadLine();
                    strNewFormat = strRecord.Split('^');

                    intLastField = 0;
                    if (strOldformat.Length != strNewFormat.Length)
                    {
                        blnNoMatched = true;
                        break;
                    }

                    if (strOldformat[1] == "FH" && strNewFormat[1] == "FH")
                    {
                        intLastField = 9;
                        // The version is taken from the ".fvu" file's FH line. A file whose first
                        // line is not FH leaves strFVUVersion as it was, and ChallanDetails later
                        // reads it.
                        strFVUVersion = strNewFormat[11];
                    }
                    else if (strOldformat[1] == "BH" && strNewFormat[1] == "BH")
                    {
                        intLastField = 17;
                    }
                    else
                    {
                        blnNoMatched = true;
                        break;
                    }

                    for (int iCnt = 0; iCnt <= intLastField; iCnt++)
                    {
                        if (strOldformat[iCnt] != strNewFormat[iCnt])
                        {
                            blnNoMatched = true;
                            break;
                        }
                    }

                    Array.Resize(ref strOldformat, 0);
                    Array.Resize(ref strNewFormat, 0);

                    if (blnNoMatched)
                    {
                        break;
                    }
                }
                objFVUOld.Close();
                objFVUOld.Dispose();

                objFVUNew.Close();
                objFVUNew.Dispose();
            }
            catch (Exception ex)
            {
                objFVUOld.Close();
                objFVUOld.Dispose();

                objFVUNew.Close();
                objFVUNew.Dispose();
            }


            #endregion

            StreamReader objFVUReader = new StreamReader(strFilePath);
            try
            {
                string strLineValues = "";
                string strRecordType = "";
                string[] strArrayString;
                // Each line's record type is field 1. A line with no '^' ends the loop early, as
                // does any exception, which jumps to the catch; in both cases the remaining lines
                // are not read. After an exception FillDeducteeData does not run either.
                while (!objFVUReader.EndOfStream)
                {
                    strLineValues = objFVUReader.ReadLine();
                    strArrayString = strLineValues.Split('^');
                    if (strArrayString.Length > 1)
                        strRecordType = strArrayString[1];
                    else
                        break;

                    if (strRecordType == "FH")
                    {
                        // FH field 4 is read as ddMMyyyy, for example "15052013" gives
                        // "15/05/2013".
                        if (strArrayString[4].Length == 8)
                            strSubmittedDate = strArrayString[4].Substring(0, 2) + "/" + strArrayString[4].Substring(2, 2) + "/" + strArrayString[4].Substring(4, 4);
                    }
                    else if (strRecordType == "BH")
                    {
                        // The BH record must come before any CD, DD or SD record: it sets
                        // strFinYear, which every schema method reads, and it creates the columns
                        // those rows are filled into.
                        strFormNo = strArrayString[4];
                        strFinYear = strArrayString[16];

                        #region "Column Create"
                        BatchHeader();
                        ChallanDetails();
                        DeducteeDetails();
                        DeducteeRecDetails();
                        SalaryDetails();
                        #endregion

                        #region "Fill Data"
                        FillData(dtBH, strArrayString, intBHColumnCount);
                        // Column 12 of the batch header is the TAN field; the deductor type is
                        // read from the "Status" column, because DataRow column lookup ignores
                        // letter case.
                        TANDeductor = dtBH.Rows[0][12].ToString();
                        strDeductorType = dtBH.Rows[0]["status"].ToString();
                        #endregion
                    }
                    else if (strRecordType == "CD")
                    {
                        FillData(dtCD, strArrayString, intCDColumnCount);
                        // From year 201213 on, CD field 38 holds a fee, rounded to the nearest
                        // whole number with ties to even before being added: "150.50" adds 150 and
                        // "151.50" adds 152.
                        if (Convert.ToInt64(strFinYear) >= 201213)
                        {
                            if (strArrayString[38].ToString() != "")
                                lngFee = lngFee + Convert.ToInt64(Math.Round(Convert.ToDecimal(strArrayString[38]), 0));
                        }

                        if (strArrayString[32] != "")
                            dblTotTaxDeducted = dblTotTaxDeducted + Convert.ToDouble(strArrayString[32]);


                        if (strArrayString[36].ToString().ToUpper() == "Y")
                        {
                            blnIsBookEntry = true;
                        }
                    }
                    else if (strRecordType == "DD")
                    {
                        FillData(dtDD, strArrayString, intDDColumnCount);
                    }
                    else if (strRecordType == "SD")
                    {
                        FillDataForSalary(dtSD, strArrayString, intSalaryColumnCount);
                    }
                    else if (strRecordType == "S16")
                    {
                        // S16 and C6A records fill the 16(ii), 16(iii), 80CCE and OTHERS cells
                        // that FillDataForSalary skips. Field 3 must match the SalSrNo of an SD
                        // row already read. If none matches, indexing the empty view throws and
                        // the rest of the file is not read.
                        DataView dvAnnxII = new DataView(dtSD);
                        dvAnnxII.RowFilter = "SalSrNo = '" + strArrayString[3] + "'";
                        if (strArrayString[5] == "16(ii)")
                        {
                            dvAnnxII[0]["16(ii)"] = strArrayString[6];
                        }
                        else if (strArrayString[5] == "16(iii)")
                        {
                            dvAnnxII[0]["16(iii)"] = strArrayString[6];
                        }
                    }
                    else if (strRecordType == "C6A")
                    {
                        DataView dvAnnxII = new DataView(dtSD);
                        dvAnnxII.RowFilter = "SalSrNo = '" + strArrayString[3] + "'";
                        if (strArrayString[5] == "80CCE")
                        {
                            dvAnnxII[0]["80CCE"] = strArrayString[6];
                        }
                        else if (strArrayString[5] == "OTHERS")
                        {
                            dvAnnxII[0]["OTHERS"] = strArrayString[6];
                        }
                    }
                    Array.Resize(ref strArrayString, 0);
                }

                /*Fill Deducte Details*/
                objFVUReader.Dispose();
                // Runs only after the whole file has been read, so every DD row is in dtDD before
                // the PAN lists are built.
                FillDeducteeData();
            }
            catch (Exception ex)
            {
                objFVUReader.Dispose();
                MessageBox.Show(ex.Message, "Traces");
            }
        }


        #region "Create Data Table"
        /// <summary>
        /// Adds the batch header columns in the order of the BH fields. TANRegNo is inserted before
        /// Reg.Id only from 201314 on, which shifts later positions by one. The copy count covers
        /// everything up to and including RHash: 60 columns before RHash give 61, or 68 give 69 for
        /// newer years.
        /// </summary>
        public void BatchHeader()
        {
            dtBH.Columns.Add("Line");
            dtBH.Columns.Add("RT");
            dtBH.Columns.Add("Batch");
            dtBH.Columns.Add("TotChaln");
            dtBH.Columns.Add("Form");
            dtBH.Columns.Add("Tran Type");
            dtBH.Columns.Add("Batch Ind");
            dtBH.Columns.Add("OG RRR");
            dtBH.Columns.Add("Pr RRR");
            dtBH.Columns.Add("RRR No.");
            dtBH.Columns.Add("RRR Date");
            dtBH.Columns.Add("Last Tan ");
            dtBH.Columns.Add("TAN");
            dtBH.Columns.Add("Expected CH");
            dtBH.Columns.Add("PAN");
            dtBH.Columns.Add("Ass. Yr");
            dtBH.Columns.Add("Fin Yr");
            dtBH.Columns.Add("Period");
            dtBH.Columns.Add("Name");
            dtBH.Columns.Add("Branch");
            dtBH.Columns.Add("Add1");
            dtBH.Columns.Add("Add2");
            dtBH.Columns.Add("Add3");
            dtBH.Columns.Add("Add4");
            dtBH.Columns.Add("Add5");
            dtBH.Columns.Add("StCode");
            dtBH.Columns.Add("Pin");
            dtBH.Columns.Add("Email");
            dtBH.Columns.Add("STD");
            dtBH.Columns.Add("Phone");
            dtBH.Columns.Add("Changed");
            dtBH.Columns.Add("Status");
            dtBH.Columns.Add("ResPerson");
            dtBH.Columns.Add("Design");
            dtBH.Columns.Add("RAdd1");
            dtBH.Columns.Add("RAdd2");
            dtBH.Columns.Add("RAdd3");
            dtBH.Columns.Add("RAdd4");
            dtBH.Columns.Add("RAdd5");
            dtBH.Columns.Add("RStCode");
            dtBH.Columns.Add("RPin");
            dtBH.Columns.Add("REmail");
            dtBH.Columns.Add("Expected salary");
            dtBH.Columns.Add("RSTD");
            dtBH.Columns.Add("RPhone");
            dtBH.Columns.Add("TotChlnAmt");
            dtBH.Columns.Add("Mobile No");
            dtBH.Columns.Add("SalRdCnt");
            dtBH.Columns.Add("TotSTrnAmt");
            dtBH.Columns.Add("AO");
            dtBH.Columns.Add("AO No.");
            dtBH.Columns.Add("Deductor Type");
            dtBH.Columns.Add("State ");
            dtBH.Columns.Add("PAO Code");
            dtBH.Columns.Add("DDO Code");
            dtBH.Columns.Add("Ministry Name");
            dtBH.Columns.Add("Ministry Name (Other)");

            if (Convert.ToInt64(strFinYear) >= 201314)
                dtBH.Columns.Add("TANRegNo");
            dtBH.Columns.Add("Reg.Id");
            dtBH.Columns.Add("PAO No");
            dtBH.Columns.Add("DDO No");

            intBHColumnCount = 61;

            if (Convert.ToInt64(strFinYear) >= 201314)
            {
                dtBH.Columns.Add("EmpStdCode");
                dtBH.Columns.Add("EmpTelNo");
                dtBH.Columns.Add("EmpEmailId");
                dtBH.Columns.Add("ResPerStdCode");
                dtBH.Columns.Add("ResPerTelNo");
                dtBH.Columns.Add("ResPerEmailId");
                dtBH.Columns.Add("AOCode");

                intBHColumnCount = 69;
            }

            dtBH.Columns.Add("RHash");
        }

        /// <summary>
        /// Column order follows CD field positions, so FillData can copy by index. The count covers
        /// fields up to RHash: 38 base columns give 39, Fees makes 40, and MinorHead 41.
        /// IsChallanMatched and Reason1 come after RHash and are left for later processing.
        /// ChlnSrNo is the primary key, so a second CD with the same serial makes Rows.Add fail and
        /// that row is dropped.
        /// </summary>
        public void ChallanDetails()
        {
            dtCD.Columns.Add("Line", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("RT", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Batch", System.Type.GetType("System.UInt16"));
            dtCD.Columns.Add("ChlnSrNo", System.Type.GetType("System.UInt16"));
            dtCD.Columns.Add("CntDedRd", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("NILInd", System.Type.GetType("System.String"));
            dtCD.Columns.Add("UpdateInd", System.Type.GetType("System.String"));
            dtCD.Columns.Add("DedSrno", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("MatchInd", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Filler1", System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtChlnNo", System.Type.GetType("System.String"));
            dtCD.Columns.Add("ChlnNo", System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtTfrNo", System.Type.GetType("System.String"));
            dtCD.Columns.Add("TfrNo", System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtBSR", System.Type.GetType("System.String"));
            dtCD.Columns.Add("BSR", System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtChlnDT", System.Type.GetType("System.String"));
            dtCD.Columns.Add("ChlnDT", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Filler2", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Filler3", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Section", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Tds", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Surcharge", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("EduCess", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Interest", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Others", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Total", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("LtTotPaid", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedPaid", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedTds", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedSur", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedCess", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedTax", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("IntAmt", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Others1", System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("ChqNo", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Book Entry", System.Type.GetType("System.String"));
            dtCD.Columns.Add("Remark", System.Type.GetType("System.String"));
            intCDColumnCount = 39;

            if (Convert.ToInt64(strFinYear) >= 201213)
            {
                // Characters 4 to 6 of the FVU version are parsed as a number and rounded to one
                // decimal place: if they read "4.1", then 4.1 >= 3.8 and the Fees column is added.
                // A version shorter than 7 characters throws.
                if (Math.Round(Convert.ToDouble(strFVUVersion.Substring(4, 3)), 1) >= 3.8)
                {
                    intCDColumnCount = 40;
                    dtCD.Columns.Add("Fees", System.Type.GetType("System.UInt32"));
                }
                if (Convert.ToInt64(strFinYear) >= 201314)
                {
                    intCDColumnCount = 41;
                    dtCD.Columns.Add("MinorHead", System.Type.GetType("System.String"));
                }
            }

            dtCD.Columns.Add("RHash", System.Type.GetType("System.String"));
            dtCD.Columns.Add("IsChallanMatched", System.Type.GetType("System.Boolean"));
            dtCD.Columns.Add("Reason1", System.Type.GetType("System.String"));
            dtCD.Columns["IsChallanMatched"].DefaultValue = false;
            DataColumn[] keys = new DataColumn[1];
            keys[0] = dtCD.Columns["ChlnSrNo"];
            dtCD.PrimaryKey = keys;
        }

        /// <summary>
        /// Columns 0 to 31 mirror the DD fields, and with the six newer fields the count of 33 or
        /// 39 again reaches RHash. Every column after RHash is derived: ChlnDT and Section are
        /// copied from the matching challan, and the delay columns are worked out in FillData. The
        /// key is ChlnSrNo plus Record, so a repeated pair makes Rows.Add fail and that row is
        /// dropped.
        /// </summary>
        public void DeducteeDetails()
        {
            try
            {
                dtDD.Columns.Add("Line", System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("RT", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Batch", System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("ChlnSrNo", System.Type.GetType("System.UInt16"));
                dtDD.Columns.Add("Record", System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("Mode", System.Type.GetType("System.String"));
                dtDD.Columns.Add("SalRdNo", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Dcode", System.Type.GetType("System.Char"));
                dtDD.Columns.Add("LPAN", System.Type.GetType("System.String"));
                dtDD.Columns.Add("PAN", System.Type.GetType("System.String"));
                dtDD.Columns.Add("LRefNo", System.Type.GetType("System.String"));
                dtDD.Columns.Add("RefNo", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Name", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Tds", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("Sur", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("Cess", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("TotTds", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("LTotTds", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("Deposit", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("LDeposit", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("PurValue", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("DocAmt", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("DatePayment", System.Type.GetType("System.String"));
                dtDD.Columns.Add("DateDeducted", System.Type.GetType("System.String"));
                dtDD.Columns.Add("PaidON", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Rate", System.Type.GetType("System.Single"));
                dtDD.Columns.Add("GrossInd", System.Type.GetType("System.String"));
                dtDD.Columns.Add("BookEntry", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Furnish", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Remark1", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Remark2", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Remark3", System.Type.GetType("System.String"));
                intDDColumnCount = 33;
                if (Convert.ToInt64(strFinYear) >= 201314)
                {
                    dtDD.Columns.Add("Section", System.Type.GetType("System.String"));
                    dtDD.Columns.Add("AOCertNo", System.Type.GetType("System.String"));
                    dtDD.Columns.Add("DTTA", System.Type.GetType("System.String"));
                    dtDD.Columns.Add("Remitance", System.Type.GetType("System.String"));
                    dtDD.Columns.Add("15CA", System.Type.GetType("System.String"));
                    dtDD.Columns.Add("CountryCode", System.Type.GetType("System.String"));
                    intDDColumnCount = 39;
                }
                dtDD.Columns.Add("RHash", System.Type.GetType("System.String"));

                dtDD.Columns.Add("ChlnDT", System.Type.GetType("System.String"));
                dtDD.Columns.Add("PANStatus", System.Type.GetType("System.Char"));
                dtDD.Columns.Add("PrescribedRate", System.Type.GetType("System.Single"));
                dtDD.Columns.Add("AmountDeductible", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("ShortDedAmount", System.Type.GetType("System.Double"));
                dtDD.Columns.Add("DelayedDedMonth", System.Type.GetType("System.UInt16"));
                dtDD.Columns.Add("DelayedDedAmt", System.Type.GetType("System.Single"));
                dtDD.Columns.Add("DelayedDepMonth", System.Type.GetType("System.UInt16"));
                dtDD.Columns.Add("DelayedDepAmt", System.Type.GetType("System.Single"));
                dtDD.Columns.Add("DeducteeStatus", System.Type.GetType("System.Char"));
                dtDD.Columns.Add("Reason1", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Reason2", System.Type.GetType("System.String"));
                dtDD.Columns.Add("Reason3", System.Type.GetType("System.String"));
                dtDD.Columns.Add("IsPANValidationReq", System.Type.GetType("System.Boolean"));
                dtDD.Columns.Add("IntShortDed", System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("TotInterest", System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("ChallanDueDate", System.Type.GetType("System.String"));

                // New rows start with PANStatus "V" and IsPANValidationReq true; FillData only
                // changes them for the three placeholder PAN values.
                dtDD.Columns["PANStatus"].DefaultValue = "V";
                dtDD.Columns["IsPANValidationReq"].DefaultValue = true;
                DataColumn[] keys = new DataColumn[2];
                keys[0] = dtDD.Columns["ChlnSrNo"];
                keys[1] = dtDD.Columns["Record"];
                dtDD.PrimaryKey = keys;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The first 34 columns, or 43 from 201314 on, are filled from SD fields. The 16(ii),
        /// 16(iii), 80CCE and OTHERS columns are inside that range but are skipped by
        /// FillDataForSalary and set from S16 and C6A records. SalSrNo is the primary key that
        /// those records look up.
        /// </summary>
        public void SalaryDetails()
        {
            dtSD.Columns.Add("Line", System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("Rec Type", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Batch", System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("SalSrNo", System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("Mode", System.Type.GetType("System.Char"));
            dtSD.Columns.Add("Filler", System.Type.GetType("System.String"));
            dtSD.Columns.Add("PAN", System.Type.GetType("System.String"));
            dtSD.Columns.Add("RefNo", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Name", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Category", System.Type.GetType("System.Char"));
            dtSD.Columns.Add("FromDt", System.Type.GetType("System.String"));
            dtSD.Columns.Add("ToDt", System.Type.GetType("System.String"));
            dtSD.Columns.Add("TotSalAmt", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Filler1", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Cnt 16", System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("16(ii)", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("16(iii)", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Tot 16", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("TotSalAmt-Tot 16", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("OthrInc", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("GrossInc", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("LGrossInc", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Cnt VIA", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("80CCE", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("OTHERS", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Gross VIA", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("TotIncome", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("GrossTax", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Surcharge", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Educess", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Relief89", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("NetTax", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("FYearTax", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Shortfall/Excess", System.Type.GetType("System.Double"));
            dtSD.Columns.Add("Remark1", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Remark2", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Remark3", System.Type.GetType("System.String"));
            intSalaryColumnCount = 34;
            if (Convert.ToInt64(strFinYear) >= 201314)
            {
                dtSD.Columns.Add("Section", System.Type.GetType("System.String"));
                dtSD.Columns.Add("AOCertNo", System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler2", System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler3", System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler4", System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler5", System.Type.GetType("System.String"));
                intSalaryColumnCount = 43;
            }

            dtSD.Columns.Add("RHash", System.Type.GetType("System.String"));
            DataColumn[] keys = new DataColumn[1];
            keys[0] = dtSD.Columns["SalSrNo"];
            dtSD.PrimaryKey = keys;
        }


        #endregion

        /// <summary>
        /// Copies the first ColCount fields into a new row by position, so value must hold at least
        /// that many fields. An empty field becomes 0 for Decimal, Int32 or Int64 columns and ""
        /// for Char or String columns. Columns of other types, such as UInt32 or Double, match
        /// neither branch and keep their default, which is DBNull unless DefaultValue is set. Any
        /// exception shows a message box and the row is not added.
        /// </summary>
        public void FillData(DataTable dtTemp, string[] value, long ColCount)
        {
            try
            {
                dr = dtTemp.NewRow();
                for (int i = 0; i <= ColCount - 1; i++)
                {
                    if (value[i].ToString() == "")
                    {
                        if (dtTemp.Columns[i].DataType.ToString() == "System.Decimal" ||
                            dtTemp.Columns[i].DataType.ToString() == "System.Int32" ||
                            dtTemp.Columns[i].DataType.ToString() == "System.Int64")
                        {
                            dr[i] = 0;
                        }
                        else if (dtTemp.Columns[i].DataType.ToString() == "System.Char" ||
                            dtTemp.Columns[i].DataType.ToString() == "System.String")
                        {
                            // An empty deductee code on a "24Q" form defaults to "2".
                            if (dtTemp.Columns[i].Caption == "Dcode" && strFormNo == "24Q")
                            {
                                dr[i] = "2";
                            }
                            else
                            {
                                dr[i] = "";
                            }
                        }
                    }
                    else
                    {
                        // Unsigned columns get the value rounded to a whole number, for example
                        // "1234.60" is stored as 1235; a negative value fails the conversion.
                        if (dtTemp.Columns[i].DataType.ToString() == "System.UInt32" || dtTemp.Columns[i].DataType.ToString() == "System.UInt16")
                            dr[i] = Math.Round(Convert.ToDouble(value[i]), 0);
                        else
                            dr[i] = value[i];
                    }
                    if (dtTemp.TableName == "DeducteeDetails")
                    {
                        // Field 23 of a DD record is the deduction date, so the challan due date
                        // comes from it. Field 9 is the PAN, and its fifth character becomes
                        // DeducteeStatus: a PAN whose fifth character is 'P' gives "P". A PAN
                        // shorter than five characters throws.
                        if (i == 23)
                        {
                            if (value[i] != "")
                                dr["ChallanDueDate"] = CalculateDueDate(value[i]);
                        }
                        else if (i == 9)
                        {
                            dr["DeducteeStatus"] = (value[i]).Substring(4, 1);
                        }
                    }
                }

                if (dtTemp.TableName == "DeducteeDetails")
                {
                    // The challan serial must match a CD row already loaded, so each DD line has
                    // to follow its CD line. Without one, drChln[0] throws and this deductee is
                    // dropped.
                    DataRow[] drChln = dtCD.Select("ChlnSrNo ='" + dr["ChlnSrNo"] + "'");
                    dr["ChlnDT"] = drChln[0]["ChlnDT"].ToString();
                    if (Convert.ToInt64(strFinYear) >= 201314)
                        dr["Section"] = drChln[0]["Section"].ToString();
                    Array.Resize(ref drChln, 0);

                    // Placeholder PAN values cannot be checked, so these rows turn validation off
                    // and get PANStatus "N" and DeducteeStatus "Z", replacing the value taken from
                    // the fifth character.
                    if (dr["PAN"].ToString() == "PANAPPLIED" || dr["PAN"].ToString() == "PANINVALID" || dr["PAN"].ToString() == "PANNOTAVBL")
                    {
                        dr["IsPANValidationReq"] = false;
                        dr["PANStatus"] = "N";
                        dr["DeducteeStatus"] = "Z";
                    }

                    if (dr["DateDeducted"].ToString() == "")
                    {
                        dr["DelayedDedMonth"] = 0;
                        dr["DelayedDepMonth"] = 0;
                    }
                    else
                    {
                        // The deduction delay counts months from payment date to deduction date.
                        // The deposit delay counts months from deduction date to challan date, but
                        // only when the challan date is later than the due date; otherwise it is
                        // 0.
                        dr["DelayedDedMonth"] = MonthDifference(dr["DatePayment"].ToString(), dr["DateDeducted"].ToString());
                        dr["DelayedDepMonth"] = MonthDifference(dr["DateDeducted"].ToString(), dr["ChlnDT"].ToString(), dr["ChallanDueDate"].ToString());
                    }

                    // The delay amounts and the total interest are reset to 0 only when the
                    // matching month count is 0; other cases keep the column default.
                    if (dr["DelayedDedMonth"].ToString() == "0")
                        dr["DelayedDedAmt"] = 0;
                    if (dr["DelayedDepMonth"].ToString() == "0")
                        dr["DelayedDepAmt"] = 0;
                    if (dr["DelayedDedMonth"].ToString() == "0" && dr["DelayedDepMonth"].ToString() == "0")
                        dr["TotInterest"] = 0;
                }

                dtTemp.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }
        }

        /// <summary>
        /// Takes dates as ddMMyyyy and returns 0 when both strings are equal. Without a due date
        /// the result is the calendar-month difference plus 2 when positive. For payment "15042013"
        /// and deduction "10062013": (24156 + 6) - (24156 + 4) + 1 = 3, then + 1 = 4. With a due
        /// date, a second date on or before it gives 0; a later one gives the same +2 count.
        /// </summary>
        public int MonthDifference(string FirstDate, string SecondDate, string strChlDueDate = "")
        {
            DateTime lDate1;
            DateTime lDate2;
            if (FirstDate.ToString() == SecondDate.ToString())
                return 0;
            lDate1 = DateTime.ParseExact(FirstDate.Substring(0, 2).ToString() + "/" + FirstDate.Substring(2, 2).ToString() + "/" + FirstDate.Substring(4, 4).ToString(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            lDate2 = DateTime.ParseExact(SecondDate.Substring(0, 2).ToString() + "/" + SecondDate.Substring(2, 2).ToString() + "/" + SecondDate.Substring(4, 4).ToString(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            int iCnt;
            if (strChlDueDate != "")
            {
                DateTime lDateChln;
                lDateChln = DateTime.ParseExact(strChlDueDate.Substring(0, 2) + "/" + strChlDueDate.Substring(2, 2).ToString() + "/" + strChlDueDate.Substring(4, 4).ToString(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                if (lDate2 > lDateChln)
                {
                    iCnt = ((lDate2.Month + (lDate2.Year * 12)) - (lDate1.Month + (lDate1.Year * 12))) + 1;
                    iCnt = iCnt + 1;
                }
                else
                    return 0;
            }
            else
            {
                iCnt = ((lDate2.Month + (lDate2.Year * 12)) - (lDate1.Month + (lDate1.Year * 12))) + 1;
                // A result of exactly 0, when the second date falls in the month before the first,
                // is returned as 0 without the extra month.
                if (iCnt < 0)
                    return 0;
                if (iCnt > 0)
                    iCnt = iCnt + 1;
            }
            return iCnt;
        }

        /// <summary>
        /// Builds a due date as ddMMyyyy from a deduction date in the same form. March gives 30
        /// April of that year unless the form is "27EQ". December gives 7 January of the next year.
        /// Every other month gives the 7th of the next month: "15102013" becomes "07112013" and
        /// "20042013" becomes "07052013". March on a "27EQ" form falls to the last branch and
        /// becomes "07042013".
        /// </summary>
        public string CalculateDueDate(string strDedDate)
        {
            string strDate = null;
            string strMonth = null;
            string strYear = null;
            string strdt = null;
            strDate = strDedDate.Substring(0, 2);
            strMonth = strDedDate.Substring(2, 2);
            strYear = strDedDate.Substring(4, 4);

            if (strMonth == "03" & strFormNo != "27EQ")
                strdt = "3004" + strYear;
            else if (strMonth == "12")
                strdt = ("0701" + (Convert.ToInt32(strYear) + 1).ToString());
            else
                if (Convert.ToInt32(strMonth) > 8)
                strdt = "07" + (Convert.ToInt32(strMonth) + 1).ToString() + strYear;
            else
                strdt = "070" + (Convert.ToInt32(strMonth) + 1).ToString() + strYear;

            strDate = strdt.Substring(0, 2);
            strMonth = strdt.Substring(2, 2);
            strYear = strdt.Substring(4, 4);
            DateTime iDate;
            iDate = new DateTime();

            // A due date on a Sunday moves one day: the 7th becomes the 8th, and 30 April becomes
            // 1 May.
            iDate = Convert.ToDateTime(strYear + "/" + strMonth + "/" + strDate);
            if (iDate.DayOfWeek.ToString() == "Sunday")
            {
                if (strDate == "07")
                {
                    strdt = "08" + strMonth + strYear;
                }
                else if (strDate == "30")
                {
                    strdt = "0105" + strYear;
                }
            }
            return strdt;
        }

        /// <summary>
        /// Fills the first ColCount columns from the SD fields, with intK for the fields and intJ
        /// for the columns. After column 14 the loop jumps to 17, and after column 22 it jumps to
        /// 25, skipping 16(ii), 16(iii), 80CCE and OTHERS. Those four columns are later filled by
        /// S16 and C6A records. With ColCount 34, 30 fields are read; with 43, 39 are read.
        /// </summary>
        public void FillDataForSalary(DataTable dtTemp, string[] value, int ColCount = 0)
        {
            try
            {
                dr = dtTemp.NewRow();
                int intK = 0;
                for (int intJ = 0; intJ <= ColCount - 1; intJ++)
                {
                    if (value[intK].ToString() == "")
                    {
                        if (dtTemp.Columns[intJ].DataType.ToString() == "System.Decimal" ||
                            dtTemp.Columns[intJ].DataType.ToString() == "System.Int32" ||
                            dtTemp.Columns[intJ].DataType.ToString() == "System.Int64")
                        {
                            dr[intJ] = 0;
                        }
                        else if (dtTemp.Columns[intJ].DataType.ToString() == "System.Char" ||
                            dtTemp.Columns[intJ].DataType.ToString() == "System.String")
                        {
                            dr[intJ] = "";
                        }
                    }
                    else
                    {
                        // Unsigned columns are converted with Convert.ToInt64, so a value with
                        // decimals such as "12.5" throws and the row is dropped; other columns
                        // take the text as it is.
                        if (dtTemp.Columns[intJ].DataType.ToString() == "System.UInt32" || dtTemp.Columns[intJ].DataType.ToString() == "System.UInt16")
                            dr[intJ] = Convert.ToInt64(value[intK]);
                        else
                            dr[intJ] = value[intK];
                    }
                    intK = intK + 1;
                    if (intJ == 14 || intJ == 22)
                        intJ = intJ + 2;
                }
                dtTemp.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }
        }

        /// <summary>
        /// Creates the columns of dtDDRec, the PAN list that UpdateDeducteeRecordData updates and
        /// procCheckPANVal reads, and of dtCertValidation, the list of deductees whose Remark1 is
        /// "A".
        /// </summary>
        public void DeducteeRecDetails()
        {
            try
            {
                dtDDRec.Columns.Add("Line", System.Type.GetType("System.UInt32"));
                dtDDRec.Columns.Add("Name", System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("FormNo", System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("PAN", System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("Verify", System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("TracesName", System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("Status", System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("FinYear", System.Type.GetType("System.String"));

                dtCertValidation.Columns.Add("DeducteeCode");
                dtCertValidation.Columns.Add("DeducteeName");
                dtCertValidation.Columns.Add("AOCert");
                dtCertValidation.Columns.Add("PAN");
                dtCertValidation.Columns.Add("Verify");
                dtCertValidation.Columns.Add("FY");
                dtCertValidation.Columns.Add("Reason");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds one dtDDRec row for each dtDD row, with an empty TracesName and Status. Rows whose
        /// Remark1 is "A" in any letter case are also copied to dtCertValidation. The year is shown
        /// as "2013-14" for strFinYear "201314", and a year shorter than six characters throws.
        /// </summary>
        public void FillDeducteeData()
        {
            try
            {
                for (int i = 0; i <= dtDD.Rows.Count - 1; i++)
                {
                    dtDDRec.Rows.Add(dtDD.Rows[i]["Line"], dtDD.Rows[i]["Name"], strFormNo, dtDD.Rows[i]["PAN"], "<<Click Here>>", "", "", strFinYear.Substring(0,4)+"-"+strFinYear.Substring(4,2));

                    if (dtDD.Rows[i]["Remark1"].ToString().ToUpper() == "A")
                    {
                        dtCertValidation.Rows.Add("", dtDD.Rows[i]["Name"], dtDD.Rows[i]["AOCertNo"], dtDD.Rows[i]["PAN"], "<<Click Here>>", strFinYear.Substring(0,4)+"-"+strFinYear.Substring(4,2), "");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }
        }

        /// <summary>
        /// Reads ';'-separated lines in which field 1 is a PAN, field 2 a name and field 3 a
        /// status. Every dtDDRec row with that PAN gets the name and status, unless the first match
        /// already shows "Active". A line with fewer than four fields shows a message and reading
        /// goes on with the next line.
        /// </summary>
        public void UpdateDeducteeRecordData(string FileNm)
        {
            string[] strData;
            DataRow[] dr;
            StreamReader sr;
            try
            {
                sr = new StreamReader(FileNm);
                while (sr.Peek() != -1)
                {
                    try
                    {
                        strData = sr.ReadLine().Split(new char[] { ';' });
                        dr = dtDDRec.Select("PAN ='" + strData[1] + "'");
                        if (dr.Length > 0)
                        {
                            // ItemArray[6] is the Status column, so rows marked "Active" by an
                            // earlier line or file are not overwritten.
                            if (dr[0].ItemArray[6].ToString() != "Active")
                            {
                                for (int i = 0; i < dr.Length; i++)
                                {
                                    dr[i]["TracesName"] = strData[2].ToString();
                                    dr[i]["Status"] = strData[3].ToString();
                                }
                                if (dr.Length > 0)
                                {
                                    // AcceptChanges marks the new values as unchanged, so later
                                    // change tracking on dtDDRec sees no pending edits from this
                                    // update.
                                    dtDDRec.AcceptChanges();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Traces");
                    }
                }
                sr.Close();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }
        }


    }
}

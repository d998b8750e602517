/*
 * Drives the tax portal through the embedded web browser to request justification reports and Form
 * 16 downloads, and to fetch finished files. A grid click loads the challan choices and fills the
 * request fields, and picking a challan fills the deposit and PAN details. The submit handlers
 * then navigate, set portal fields by element id, pass an optional KYC screen and record the
 * request in the database. Most navigations are followed by Loading and usually Wait, which pump
 * Windows messages until the page can be used, so each handler runs its steps strictly in order on
 * the UI thread. The View handler scrapes the request list into a grid, and its Download Status
 * column controls the download button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;
using System.Text;

namespace TRACES
{
	public partial class frmTRACES : Form
	{
		/// <summary>
		/// Blocks until the loaded page exposes an err_Summary element. Until then GetElementById
		/// returns null, reading InnerText throws, the empty catch swallows it and the loop pumps
		/// messages again. Once the element is read, DocComplete is set true and the loop ends. If
		/// the error text is not empty and this is not a login click, the message is shown and the
		/// browser goes back to the portal start. During a login click it only clears
		/// blnLoginSuccess.
		/// </summary>
		private void Loading()
		{
			lblPlsWait.Visible = true;
			//Loop until the page has loaded
			while (!DocComplete)
			{
				System.Windows.Forms.Application.DoEvents();
				//Get error details on login if ant
				try
				{
					// Because & evaluates both operands, a null InnerText still reaches Trim,
					// which throws and keeps the loop running.
					if (((webBrowser1.Document.GetElementById("err_Summary").InnerText != null) & (webBrowser1.Document.GetElementById("err_Summary").InnerText.Trim() != "")))
					{
						//If login details false show message and navigate to main login page
						if (!blnLoginClick)
						{
							MessageBox.Show(webBrowser1.Document.GetElementById("err_Summary").InnerText, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
							webBrowser1.Navigate("https://www.tdscpc.gov.in/app/");
							return;
						}
						else
						{
							blnLoginSuccess = false;
						}
					}
					DocComplete = true;
				}
				catch
				{
				}
			}

			// Cleared so the next Loading call waits again instead of returning at once.
			DocComplete = false;
			lblPlsWait.Visible = false;
		}
		/// <summary>
		/// Submits a justification report request: opens the request page, picks FY, quarter and
		/// form, then fills the challan and deductee details and records the request. Each click is
		/// followed by Loading and Wait so the next GetElementById sees the new page. A false
		/// result from HandleSuccessMessage stops the sequence. Any exception is logged and the
		/// request is abandoned.
		/// </summary>
		private void btnSubmitJS_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				string strhtml;
				HtmlDocument doc;

                // The challan serial is required because it is written into the csn field below.
                if (cmbChlnSRJS.Text == "")
				{
					System.Windows.Forms.MessageBox.Show("Challan Srno cannot be blank", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

					return;
				}
				else
				{
					// If the current page shows the session-expired text, Reset runs instead of
					// any navigation.
					if (!webBrowser1.DocumentText.Contains("your current session has expired"))
					{
						DocComplete = false;
						webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/justrepdwnld.xhtml");
						Loading();

						strhtml = "";

						//FY and Quarter selection

						webBrowser1.Document.GetElementById("finYr").SetAttribute("value", c.GetFYValue(txtFYJS.Text));
						webBrowser1.Document.GetElementById("qrtr").SetAttribute("value", c.GetQTR(txtQrtJS.Text));
						webBrowser1.Document.GetElementById("frmType").SetAttribute("value", txtFrNoJS.Text);
						// The form values must be set before this click, which posts them; Loading
						// then waits for the next page and Wait adds ten seconds.
						webBrowser1.Document.GetElementById("download_justReport").InvokeMember("click");
						Loading();
						Wait(10);
						if (!HandleSuccessMessage())
							return;

						//On click of Annexure Report, may or may not be KYC screen
						//If the page has search2 control then this call back is for KYC. The button with Id "search2" is the KYC Scrren "Search button, set to value (NORMAL_KYC) for Kyc entry form and then click search"
						strhtml = "";
						doc = webBrowser1.Document;
						strhtml = doc.Body.InnerHtml;
						// IndexOf returns -1 when search2 is absent, so the KYC selection clicks
						// run only when that screen was served.
						if (!strhtml.IndexOf("search2").Equals(-1))
						{
							webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
							webBrowser1.Document.GetElementById("search2").InvokeMember("click");
							webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
							Loading();
						}
						Wait(10);
						if (!HandleSuccessMessage())
							return;

						// These fields exist only on the page reached after the KYC step, so this
						// must follow it.
						webBrowser1.Document.GetElementById("token").InnerText = txtPRNJS.Text;
						webBrowser1.Document.GetElementById("bsr").InnerText = txtBSRJS.Text;

						System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo("en-US");
						System.Globalization.DateTimeFormatInfo dtInfo = System.Globalization.DateTimeFormatInfo.GetInstance(ci);
						// The deposit date is read by position as a two-digit day, a two-digit
						// month and a four-digit year, each separated by one character. For day 05
						// and month 03, index 2 gives Mar from the en-US abbreviations, so the
						// field gets 05-Mar- followed by the year. Text shorter than ten
						// characters throws and is logged by the catch.
						int intMonth = Convert.ToInt32(txtDepositDateJS.Text.Substring(3, 2));
						string monthName = dtInfo.AbbreviatedMonthNames[intMonth - 1];

						webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDepositDateJS.Text.Substring(0, 2) + "-" + monthName + "-" + txtDepositDateJS.Text.Substring(6, 4);
						webBrowser1.Document.GetElementById("csn").InnerText = cmbChlnSRJS.Text;
						webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtDepositAmtJS.Text);
						webBrowser1.Document.GetElementById("pan1").InnerText = txtPan1JS.Text;
						webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtAmt1JS.Text);
						webBrowser1.Document.GetElementById("pan2").InnerText = txtPan2JS.Text;
						webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtAmt2JS.Text);
						webBrowser1.Document.GetElementById("pan3").InnerText = txtPan3JS.Text;
						webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtAmt3JS.Text);
						webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
						Loading();
						// If the click did not lead to a page with a redirect element, the method
						// stops without recording the request.
						if (!IsElementExsist("redirect"))
							return;
						webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
						Loading();
						Wait(10);
						if (!HandleSuccessMessage())
							return;
						// The request is recorded only after the last success check passes.
						c.procInsertInToTable(strOpConn, "3", txtFrNoJS.Text, txtQrtJS.Text, strIDVal, "");

					}
					else
					{
						Reset();
					}
				}
				return;
			}
			catch (Exception ex)
			{
				c.WriteLOG(ex.Message);

			}

		}

		/// <summary>
		/// Handles a click on the justification grid. Only a row whose third cell holds 15
		/// characters, clicked on a non-empty fifth cell, goes on; a null cell throws and the catch
		/// returns. It warns about an earlier request for the same form and quarter. It then opens
		/// the entry panel, loads the challan choices and copies the row into the request fields.
		/// </summary>
		private void msflxJustReport_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			//1st Click
			string strSqlG;
			DataSet dsG;

			try
			{
				//Checking for cell null value; prevents the CDBNull Error
				if (!(msflxJustReport.Rows[e.RowIndex].Cells[2].Value.ToString().Length == 15))
				{
					return;
				}
				//Checking column
				if (!(e.ColumnIndex == 4 && Convert.ToString(msflxJustReport.Rows[e.RowIndex].Cells[4].Value) != ""))
				{
					return;
				}
			}
			catch (Exception ex)
			{
				return;
			}

			//Check for the request time and update the text in a message box clling for confirmation
			// Request Check Section
			strSqlG = "";
			// Cell 1 is matched as the form and cell 0 as the quarter. Grouping by RequestNo can
			// return several rows, and only the first is shown in the prompt.
			strSqlG = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='1' and FormNo='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[1].Value) + "' And Quarter='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' Group by RequestNo";
			dsG = new DataSet();
			dsG = c.DsConn(ArrOpenConn[0], strSqlG);
			if (dsG.Tables[0].Rows.Count > 0)
			{
				if (MessageBox.Show("The last request no was sent on " + dsG.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + dsG.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}
			pnlJS.Visible = true;
			// The quarter literal is also compared with 'Y', so a row whose quarter cell is Y
			// matches challans of every quarter.
			strSqlG = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran,formverification where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') and  formverification.tdscode= tran.tdscd and formverification.formno='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.Challan,tran.period )";

			if (AppName == "saltds")
			{
				strSqlG = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo)";
			}

			// This check runs last, so any connection type other than ACCESS uses this query even
			// when AppName is saltds.
			if (ArrOpenConn[0] != "ACCESS")
			{
				strSqlG = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions,tdscode  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y')  and tdscode.tdscode= Transactions.tdscode and tdscode.eformno='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.BankChlnNo,Transactions.ChallanNo )a";
			}

			cmbChlnSRJS.Text = "";
			// Fields are cleared before the combo is filled so values from a previously chosen row
			// do not linger.
			c.procClear(txtBSRJS, txtDepositAmtJS, txtDepositDateJS, txtPan1JS, txtAmt1JS, txtPan2JS, txtAmt2JS, txtPan3JS, txtAmt3JS);

			c.proCmbChallanSrno(cmbChlnSRJS, strSqlG);

			c.procSendDet(msflxJustReport, txtPRNJS, txtFrNoJS, txtQrtJS, txtFYJS);
		}

		/// <summary>
		/// Blocks the UI thread while keeping it responsive. It waits for the browser to report
		/// Complete, sleeps in one-second steps while pumping messages after each, then waits for
		/// Complete again, so Wait(10) takes at least ten seconds. The tabs stay locked through
		/// disableAll for the whole span.
		/// </summary>
		private void Wait(int Seconds)
		{
			lblPlsWait.Visible = true;
            disableAll(true);
            System.Windows.Forms.Application.DoEvents();
			while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
				System.Windows.Forms.Application.DoEvents();
			for (int i = 0; i < Seconds; i++)
			{
				System.Threading.Thread.Sleep(1000);
				System.Windows.Forms.Application.DoEvents();
			}
			System.Windows.Forms.Application.DoEvents();
			while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
				System.Windows.Forms.Application.DoEvents();
			disableAll(false);
			lblPlsWait.Visible = false;
			System.Windows.Forms.Application.DoEvents();

		}

		/// <summary>
		/// Lists download requests: opens the download page, clicks search3 and copies each table
		/// row of reqList into a DataTable.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
            webBrowser1.Refresh(WebBrowserRefreshOption.Completely);

            intViewClicks++;
			webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/filedownload.xhtml");
			DocComplete = false;
			Loading();
			Wait(10);
			webBrowser1.Document.GetElementById("search3").InvokeMember("click");
			Wait(10);
			string downlastatus = webBrowser1.Document.Body.InnerText.ToString();
			DataTable dt = new DataTable();
			// Thirteen columns are declared because cells are copied by position. The last five
			// are removed after binding, leaving eight visible columns.
			dt.Columns.Add("Requisition Date");
			dt.Columns.Add("Requisition No.");
			dt.Columns.Add("Financial Year");
			dt.Columns.Add("Quarter");
			dt.Columns.Add("Form Type");
			dt.Columns.Add("Download Type");
			dt.Columns.Add("Download Status");
			dt.Columns.Add("Remarks");
			dt.Columns.Add("file");
			dt.Columns.Add("disable_downld");
			dt.Columns.Add("fin");
			dt.Columns.Add("qtr");
			dt.Columns.Add("list");
			
			HtmlElement ulElement = webBrowser1.Document.GetElementById("reqList");
			DataRow dr = null;
			foreach (HtmlElement rows in ulElement.GetElementsByTagName("tr"))
			{

                // Rows with null text are skipped, and each td is copied to the column at the same
                // index.
                if( rows.InnerText != null)
                {
                    dr = dt.NewRow();
                    HtmlElementCollection cellList;
                    cellList = rows.GetElementsByTagName("td");
                    for (int i = 0; i < cellList.Count; i++)
                        dr[i] = cellList[i].InnerText;
                    dt.Rows.Add(dr);
                }
					
			}
			dt.AcceptChanges();
			dataGridView1.DataSource = dt;
			dt.Columns.Remove("file");
			dt.Columns.Remove("disable_downld");
			dt.Columns.Remove("fin");
			dt.Columns.Remove("qtr");
			dt.Columns.Remove("list");
			// The download button is shown only when the grid has rows.
			if (dataGridView1.Rows.Count > 0)
			{
				btnDownLoad.Visible = true;
			}
			else
			{
				btnDownLoad.Visible = false;
			}

		}
		//' On click of download image using reqno, redirected to html page
		private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
		{
			// Any new window the page tries to open is cancelled, and this browser fetches the
			// request number in strDownLoadID, set by btndownload_Click, instead.
			e.Cancel = true;

			System.Windows.Forms.Application.DoEvents();
			System.Windows.Forms.Application.DoEvents();
			webBrowser1.Navigate("https://www.tdscpc.gov.in/app/srv/DownloadServlet?reqNo=" + strDownLoadID);
		}
		/// <summary>
		/// Downloads the selected request. Column 1 holds the requisition number, and the status
		/// must read Available after trimming. The number is posted as a form-encoded reqNo field,
		/// and the response text supplies the file location.
		/// </summary>
		private void btndownload_Click(object sender, System.EventArgs e)
		{
			strDownLoadID = dataGridView1.CurrentRow.Cells[1].Value.ToString();
			string status = dataGridView1.CurrentRow.Cells["Download Status"].Value.ToString();
			if (status.Trim() != "Available")
			{
				MessageBox.Show(status, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (strDownLoadID.ToString() != "")
			{
				System.Windows.Forms.Application.DoEvents();
				string postHeaders = "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine;
				string args = "reqNo=" + strDownLoadID;
				var postData = Encoding.UTF8.GetBytes(args);

				webBrowser1.Navigate("https://www.tdscpc.gov.in/app/srv/DownloadServlet", string.Empty, postData, postHeaders);
				Loading();
				Wait(10);
				string fileName = "";
				if (webBrowser1.Document.Body.InnerText.ToString().Contains("success"))
				{
					// On a success response, the text minus its first 13 and last 3 characters is
					// taken as the location; for a 50-character body that is 34 characters
					// starting at index 13. Without success, fileName stays empty and that empty
					// string is navigated to.
					fileName = webBrowser1.Document.Body.InnerText.ToString().Substring(13, webBrowser1.Document.Body.InnerText.ToString().Length - 16);
				}
				webBrowser1.Navigate(fileName);
			}
			else
			{
				MessageBox.Show("Please select the row to download!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void btnBackJS_Click(System.Object sender, System.EventArgs e)
		{
			pnlJS.Visible = false;
		}

		/// <summary>
		/// Fills the deposit, BSR and PAN fields for the chosen challan, passing the quarter from
		/// cell 0 of the current justification grid row.
		/// </summary>
		private void cmbChlnSRJS_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//2nd Click
			c.procCmbInfoFill(cmbChlnSRJS, msflxJustReport.Rows[msflxJustReport.CurrentRow.Index].Cells[0].Value.ToString(), txtBSRJS, txtDepositAmtJS, txtDepositDateJS, txtPan1JS, txtAmt1JS, txtPan2JS, txtAmt2JS, txtPan3JS, txtAmt3JS);
		}

		/// <summary>
		/// Reports whether the loaded document has an element with this id. Any exception, such as
		/// no document yet, counts as absent.
		/// </summary>
		private bool IsElementExsist(string strElementID)
		{
			try
			{
				dynamic element = webBrowser1.Document.GetElementById(strElementID);
				if (element != null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Inverts the flag before passing it on, so disableAll(true) hands false to procTabLock
		/// for the four tabs. For AppName DNF or DNF1 nothing is changed.
		/// </summary>
		private void disableAll(bool b)
		{
			b =! b;
          
            if (!(AppName == "DNF" || AppName == "DNF1"))
            {
                c.procTabLock(cmdBack16, "RequestConsolidatedTDSTCSStatement", b);
                c.procTabLock(cmdBack16, "fraForm16ARequest", b);
                c.procTabLock(cmdBack16, "tblJustrpt", b);
                c.procTabLock(cmdBack16, "tabDownload", b);
            }
        }

        /// <summary>
        /// Enables download only for an Available row; the catch absorbs clicks where the row
        /// cannot be read, such as the header row with index -1.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (dataGridView1.Rows[e.RowIndex].Cells["Download Status"].Value.ToString() != "Available") { btnDownLoad.Enabled = false; }
                else { btnDownLoad.Enabled = true; }

            }
            catch { }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Repeats the Available check when a cell value changes, so the button follows the current
        /// status.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
             if (dataGridView1.Rows[e.RowIndex].Cells["Download Status"].Value.ToString() != "Available") { btnDownLoad.Enabled = false; }
             else { btnDownLoad.Enabled = true; }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows[e.RowIndex].Cells["Download Status"].Value.ToString() != "Available") { btnDownLoad.Enabled = false; }
            else { btnDownLoad.Enabled = true; }

        }

        /// <summary>
        /// Requests Form 16 in the same pattern as the justification submit. It picks the financial
        /// year on the bulk page, clicks Go and then a fixed-id element, passes the optional KYC
        /// screen and fills the challan and deductee details. It records the request with type 4,
        /// form 24Q and quarter Q4 as constants rather than values from the form.
        /// </summary>
        private void cmdConfirm16_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strhtml;
				HtmlDocument doc;
				if (cmbChallnSrno16.Text == "")
				{
					System.Windows.Forms.MessageBox.Show("Challan Srno cannot be blank", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				else
				{
					if (!webBrowser1.DocumentText.Contains("your current session has expired"))
					{
						DocComplete = false;
						webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/download16.xhtml");
						Loading();

						webBrowser1.Document.GetElementById("bulkfinYr").SetAttribute("value", c.GetFYValue(txtFinYr16.Text));
						webBrowser1.Document.GetElementById("bulkGo").InvokeMember("click");
						Loading();
						Wait(10);
						webBrowser1.Document.GetElementById("j_id1972728517_7cc7de5f").InvokeMember("click");
						Loading();

						Wait(10);
						if (!HandleSuccessMessage())
							return;


						//On click of Annexure Report, may or may not be KYC screen
						//If the page has search2 control then this call back is for KYC. The button with Id "search2" is the KYC Scrren "Search button, set to value (NORMAL_KYC) for Kyc entry form and then click search"	
						strhtml = "";
						doc = webBrowser1.Document;
						strhtml = doc.Body.InnerHtml;
						if (!strhtml.IndexOf("search2").Equals(-1))
						{
							webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
							webBrowser1.Document.GetElementById("search2").InvokeMember("click");
							webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
							Loading();
						}
						Wait(10);

						webBrowser1.Document.GetElementById("token").InnerText = txtPrn16.Text;
						webBrowser1.Document.GetElementById("bsr").InnerText = txtBsrCode16.Text;

						System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo("en-US");
						System.Globalization.DateTimeFormatInfo dtInfo = System.Globalization.DateTimeFormatInfo.GetInstance(ci);
						// Uses the same positional date conversion as the justification request,
						// with the month name taken from the en-US abbreviations.
						int intMonth = Convert.ToInt32(txtDateofDeposit16.Text.Substring(3, 2));
						string monthName = dtInfo.AbbreviatedMonthNames[intMonth - 1];

						webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDateofDeposit16.Text.Substring(0, 2) + "-" + monthName + "-" + txtDateofDeposit16.Text.Substring(6, 4);
						webBrowser1.Document.GetElementById("csn").InnerText = cmbChallnSrno16.Text;
						webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtChallamt16.Text);
						webBrowser1.Document.GetElementById("pan1").InnerText = txtPan116.Text;
						webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtDedAmt116.Text);
						webBrowser1.Document.GetElementById("pan2").InnerText = txtPan216.Text;
						webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtDedAmt216.Text);
						webBrowser1.Document.GetElementById("pan3").InnerText = txtPan316.Text;
						webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtDedAmt316.Text);
						webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
						Loading();
						if (!IsElementExsist("redirect"))
							return;
						webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
						Loading();

						if (!HandleSuccessMessage())
							return;

                        c.procInsertInToTable(strOpConn, "4", "24Q", "Q4", strIDVal, "");

					}
					else
					{
						Reset();
					}
				}
				return;
			}
			catch (Exception ex)
			{
				c.WriteLOG(ex.Message);
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			fraReqForm16.Visible = false;
		}

		/// <summary>
		/// Fills the Form 16 deposit and PAN fields for the chosen challan, using cell 0 of the
		/// current Form 16 grid row.
		/// </summary>
		private void cmbChallnSrno16_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 2nd Click
			c.procCmbInfoFill(cmbChallnSrno16, mshflxForm16.Rows[mshflxForm16.CurrentRow.Index].Cells[0].Value.ToString(), txtBsrCode16, txtChallamt16, txtDateofDeposit16, txtPan116, txtDedAmt116, txtPan216, txtDedAmt216, txtPan316, txtDedAmt316);

		}
	}
}

/*
 * Row predicates that pick records from a table by string columns such as Active, ProductName,
 * FormNo and FinYear. They compare each row against the form's current combo box text or against
 * values kept in small holder classes. Each holder class carries the values its predicate needs as
 * public fields, which must be set before the predicate is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eTDSWizard1617;
using System.Data;
using System.Collections;
using SoftLicensingLib;

namespace eTDSWizard.WinForm
{
    public partial class frmMainForm : Form
    {
        /// <summary>
        /// Active matches case-insensitively here, while the holder-class predicates below accept
        /// only the exact lowercase "true"; all four conditions must hold.
        /// </summary>
        bool IsActiveRecordForSelection(DataRow s) { return s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName && s.Field<string>("FormNo") == cmbFormNo.Text && s.Field<string>("FinYear") == cmbFY.Text; }

       
        static string GetSectionCodes(DataRow s) { return s.Field<string>("SectionCodes"); }

       

        static string GetChallanRecordNumber(DataRow s) { return s.Field<string>("ChallanDetailRecordNumber"); }

        bool MatchesChallanNo(DataRow s) { return s.Field<string>("ChallanDetailRecordNumber") == cmbChallanNo.Text; }

        private sealed class ControlFilter
        {
            public frmMainForm Form;
            public Type type;

            public IEnumerable<Control> FindControls(Control ctrl) { return Form.GetAll(ctrl, type); }

            public IEnumerable<Control> FindAllControls(Control ctrl) { return Form.GetAll(ctrl, type); }

            /// <summary>
            /// Exact type match, so an instance of a subclass of type returns false.
            /// </summary>
            public bool IsControlOfType(Control c) { return c.GetType() == type; }
        }

        private sealed class FinYearFilter
        {
            public string strProductName;

            /// <summary>
            /// Both years become integers before comparing. A FinYear of "2016-17" loses its hyphen
            /// to give 201617, and a Program.strFinancialYear of "2016-2017" loses "-20" to give
            /// 201617, so that row passes. A FinYear that is not all digits after its hyphens are
            /// removed makes Convert.ToInt32 throw.
            /// </summary>
            public bool MatchesActiveProductUpToYear(DataRow s) { return s.Field<string>("Active").ToUpper() == "TRUE" && s.Field<string>("ProductName") == strProductName && Convert.ToInt32(s.Field<string>("FinYear").Replace("-", "").Trim()) <= Convert.ToInt32(Program.strFinancialYear.Replace("-20", "")); }
        }

        private sealed class ActiveProductYearFilter
        {
            public string selectedYear;
            public string strProductName;

            public bool MatchesActiveProductForYear(DataRow s) { return s.Field<string>("Active") == "true" && s.Field<string>("FinYear") == selectedYear && s.Field<string>("ProductName") == strProductName; }
        }

        private sealed class ActiveProductFormFilter
        {
            public string selectedYear;
            public string selectedFormNo;
            public string strProductName;

            public bool MatchesActiveProductFormForYear(DataRow s) { return s.Field<string>("Active") == "true" && s.Field<string>("ProductName") == strProductName && s.Field<string>("FinYear") == selectedYear && s.Field<string>("FormNo") == selectedFormNo; }
        }

        private sealed class FinYearMatchFilter
        {
            public string strFinYear;

            public bool MatchesFinYear(DataRow s) { return s.Field<string>("FinYear") == strFinYear; }
        }

    }
}

using System;
using System.Data;

namespace eTDSWizard.PrintModule
{
    public class Print
    {
        private string strApplicationPath;

        public Print(string strApplicationPath)
        {
            this.strApplicationPath = strApplicationPath;
        }

        public bool GeneratingForm26QReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm24QReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingTdsStatementReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            bool blnWithAnnexure, string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm27DReport(DataSet dsData, string strFileName, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            string strReEstimated)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingTracesForm1612BA(DataSet dsData, string strFormNo, string strProductName, string strFinYear, string strQuarter,
            string strAssessmentYear, string strReEstimated, string strPrintDate, ref string strFilePath)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm281Report(DataSet dsData, string strBatchHeaderTable, string strChallanTable, string strIsPrint, ref string strErrorMessage)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingForm16(DataSet dsData, string strZIPFilePath, string strDeductorTAN, string strFinYear, bool blnPrepareGroupById, bool blnIsCheckedOnly,
            bool blnAllParts, string strProductName, string strFormNo, string strQuarter, string strFileName, string strOpenFinalFile, string strTracesJARName,
            string strMergeUtility, string strPassword, string strPrintDate, ref string strErrorMessage)
        {
            throw new NotImplementedException();
        }

        public bool GeneratingTracesForm16A(string strZIPFilePath, string strDeductorTAN, string strFinYear, bool blnPrepareGroupById, string strOpenFinalFile,
            string strTracesJARName, string strMergeUtility, string strQuarter, ref string strErrorMessage)
        {
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Collections;
using System.Data;

namespace eTDSWizard.GetExcelData
{
    public class ToGetExcelData
    {
        public bool PutExcelDataIntoReqDatasetSchema(string strProductName, string strFinYear, string strFormNo, string strQuarter, string strExcelPath,
            ref DataSet dsData, ref Hashtable htControlData, ref string strErrorMessage)
        {
            throw new NotImplementedException();
        }
    }
}

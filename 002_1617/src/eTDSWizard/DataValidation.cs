using System;
using System.Collections;
using System.Data;

namespace eTdsWizard.DataValidation
{
    public class DataValidation
    {
        public DataValidation(string strProductName, string strFinYear, string strQuarter, string strFormNo, string strApplicationPath)
        {
            throw new NotImplementedException();
        }

        public bool Validate(DataSet dsData, string strExcelPath, ref DataTable dtErrors, ref bool blnIsCTFFile, ref string strErrorMessage)
        {
            throw new NotImplementedException();
        }

        public void CreateControlTotal(DataSet dsData, Hashtable htControlData, out string strControlSheetPath)
        {
            throw new NotImplementedException();
        }
    }
}

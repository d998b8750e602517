using System;
using System.Data;

namespace eTdsWizard.CreateTextFile
{
    public class CreateeTDSFile
    {
        public CreateeTDSFile(string strProductName, string strApplicationPath, string strFinYear, string strFormNo, string strQuarter)
        {
            throw new NotImplementedException();
        }

        public string ReplaceSpecChar(string strText, string strSpecChars, string strReplaceWith)
        {
            throw new NotImplementedException();
        }

        public bool CreateFinalTextFile(DataSet dsData, string strDelimiter, string strFolderName, string strFileName, out string strMessage)
        {
            throw new NotImplementedException();
        }

        public bool CheckCSIMandatory(DataTable dtChallan, string strBookEntryColumn, string strNILChallanColumn)
        {
            throw new NotImplementedException();
        }

        public void ValidateWithJAR(string strFolderName, string strFileName, string strCSIPath, out string strResult)
        {
            throw new NotImplementedException();
        }

        public bool FileSubmissionFolder(string strFolderName, string strFVUFileName, string strSubmissionFolder)
        {
            throw new NotImplementedException();
        }
    }
}

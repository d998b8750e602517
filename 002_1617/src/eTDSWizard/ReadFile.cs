using System;

namespace eTDSWizard.ReadFiles
{
    public class ReadFile
    {
        public bool ReadTextFile(string strProductName, string strApplicationPath, string strTextFilePath, string strConfigFileName, string strReadFolder,
            bool blnIsCorrection, ref string strFileName, ref string strMessage, bool blnReadZip)
        {
            throw new NotImplementedException();
        }
    }
}

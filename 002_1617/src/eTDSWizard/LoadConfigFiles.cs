using System;
using System.Data;

namespace eTDSWizard.ConfigFiles
{
    public class LoadConfigFiles
    {
        public DataTable LoadingConfigFiles(string strConfigFileName)
        {
            throw new NotImplementedException();
        }

        public void GetSampleAndTemplateName(string strProductName, string strApplicationPath, DataTable dtMasterConfig, bool blnIsXLXSLicensed,
            string strFinYear, string strFormNo, string strQuarter, ref string strTemplatePath, ref string strTemplateFileName, ref string strSamplePath,
            ref string strSampleFileName, ref string strSampleNilPath, ref string strSampleNilTemplate, ref string strFormDesc)
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace eTdsWizard
{
    public class BuildController
    {
        public BuildController(string strSourceJsonPath, string strSourceDir, string strDestDir, string strExcelPath)
        {
            throw new NotImplementedException();
        }

        public void WriteExcel()
        {
            throw new NotImplementedException();
        }
    }
}

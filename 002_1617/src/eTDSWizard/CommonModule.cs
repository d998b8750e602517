using System;

namespace MiscTools
{
    public class CommonModule
    {
        public bool FileInUse(string strFilePath)
        {
            throw new NotImplementedException();
        }

        public bool IsTDSCertificate(string strFormNo)
        {
            throw new NotImplementedException();
        }

        public bool IsDDTCertificate(string strFormNo)
        {
            throw new NotImplementedException();
        }

        public void GenerateLog(string strLogFile, string strLine)
        {
            throw new NotImplementedException();
        }
    }
}

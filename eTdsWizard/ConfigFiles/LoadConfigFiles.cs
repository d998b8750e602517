using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace eTDSWizard.ConfigFiles
{
    /// <summary>
    /// Reads the product's configuration files, kept in the ConfigFiles folder beside the program.
    /// </summary>
    public class LoadConfigFiles
    {
        /// <summary>
        /// Resolved against the program's folder, not the current directory.
        /// </summary>
        private string strConfigPath = Path.Combine(Application.StartupPath, "ConfigFiles");

        /// <summary>
        /// The first table of the configuration file, in no DataSet, its columns read as text.
        /// </summary>
        public DataTable LoadingConfigFiles(string strConfigFileName)
        {
            // A DataTable can belong to only one DataSet. Removing it lets it outlive the disposed
            // set and be added elsewhere. A file with no table throws at Tables[0].
            using (DataSet dsConfig = new DataSet())
            {
                dsConfig.ReadXml(Path.Combine(strConfigPath, strConfigFileName));
                DataTable dtConfig = dsConfig.Tables[0];
                dsConfig.Tables.Remove(dtConfig);
                return dtConfig;
            }
        }

        /// <summary>
        /// The template, sample and NIL-sample files and the description of the form, from its active MasterConfig row.
        /// </summary>
        public void GetSampleAndTemplateName(string strProductName, string strApplicationPath, DataTable dtMasterConfig, bool blnIsXLXSLicensed,
            string strFinYear, string strFormNo, string strQuarter, ref string strTemplatePath, ref string strTemplateFileName, ref string strSamplePath,
            ref string strSampleFileName, ref string strSampleNilPath, ref string strSampleNilTemplate, ref string strFormDesc)
        {
            // The first matching row wins. Active matches "true" in any case. Without a match
            // every output is empty, which callers can test for.
            DataRow drConfig = dtMasterConfig.AsEnumerable().FirstOrDefault(s => s.Field<string>("Active").ToUpper() == "TRUE"
                && s.Field<string>("ProductName") == strProductName && s.Field<string>("FinYear") == strFinYear && s.Field<string>("FormNo") == strFormNo);
            if (drConfig == null)
            {
                strTemplatePath = strTemplateFileName = strSamplePath = strSampleFileName = strSampleNilPath = strSampleNilTemplate = strFormDesc = "";
                return;
            }
            strTemplatePath = Path.Combine(strApplicationPath, "Templates");
            strTemplateFileName = drConfig["TemplateName"].ToString();
            strSamplePath = Path.Combine(strApplicationPath, "Samples");
            strSampleFileName = drConfig["SampleName"].ToString();
            // The NIL sample is looked for in the same Samples folder.
            strSampleNilPath = strSamplePath;
            strSampleNilTemplate = drConfig["NILSampleName"].ToString();
            strFormDesc = drConfig["FormDescription"].ToString();
        }
    }
}

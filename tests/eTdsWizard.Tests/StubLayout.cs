using System;
using System.IO;

namespace eTdsWizard.Tests
{
    /// <summary>
    /// The stand-ins of stubs/ as the build leaves them, laid out for the tests as run.sh lays them out.
    /// </summary>
    internal static class StubLayout
    {
        public static string StubPath(params string[] strParts)
        {
            // Five levels up from the test binary folder to where stubs/ sits.
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", Path.Combine(strParts)));
        }

        /// <summary>
        /// The FVU JAR in the application path's FVU folder, where ValidateWithJAR looks.
        /// </summary>
        public static void InstallFVU(string strApp)
        {
            Directory.CreateDirectory(Path.Combine(strApp, "FVU"));
            // Copy without overwrite throws if the JAR is already there. Each instance's fresh
            // folder avoids that.
            File.Copy(StubPath("FVU", "bin", "TDS_STANDALONE_FVU_5.7.jar"), Path.Combine(strApp, "FVU", "TDS_STANDALONE_FVU_5.7.jar"));
        }
    }
}

// Stand-in for the outside Windows programs eTdsWizard starts (eTdsCorrection, ITRWizard, eTdsDNF1718,
// ePayment, Captcha, DSLite, ReadFVUConsol, QS, ShowMyPC, CheckJava.bat), installed under each of their
// names: it only records the name it was started under and its arguments, one line each, in
// Launched.txt in the current folder.
using System;
using System.IO;
using System.Reflection;

static class Launcher
{
    static void Main(string[] args)
    {
        string strName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
        strName = strName.Substring(strName.LastIndexOf('\\') + 1);
        File.AppendAllText("Launched.txt", strName + "\t" + string.Join(" ", args) + Environment.NewLine);
    }
}

// The head office's stand-in started on its own (./build.sh headoffice): serves ExportImportHelper
// on the port of the appSetting HeadOfficeUrl of HeadOffice.exe.config, from the database of its
// connection string HeadOffice, until the process is stopped.
using System;
using System.Configuration;
using System.Threading;

namespace dbprocessUI
{
    static class Program
    {
        static void Main()
        {
            Uri url = new Uri(ConfigurationManager.AppSettings["HeadOfficeUrl"]);
            ExportImportHelper.Start(url.Port);
            Console.WriteLine("Head office stand-in at " + url + typeof(ExportImportHelper).FullName + "; stop it with Ctrl+C.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

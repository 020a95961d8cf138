/*
 * Maps local drive paths to administrative shares on a file server and logs on to that server by
 * running net use. The server name comes from the APServer application setting when the type
 * initializes, and CheckConnection pairs it with built-in credentials unless it is given its own.
 * When RemoteFlag is anything but Y, every method skips the network work and reports success or
 * returns the path unchanged.
 */
using System;
using SHARE.Utility;
using System.Configuration;
namespace SHARE.AGENT {
    public class ServerConnetAgent {
        public ServerConnetAgent() {
        }
        public static bool CheckConnection(ref string ErrDsc) {
            if (RemoteFlag != "Y") {
                return true;
            }
            NetUseAgent process = NetUseAgent.Instance;
            if (!Connect(server, user, pass, ref ErrDsc)) {
                // The server name and a fixed message go before whatever Connect appended, so
                // ErrDsc shows the server, the masked command and any net.exe error.
                ErrDsc = server + "无法连接到FileServer！" + ErrDsc;
                return false;
            }
            else
                return true;
        }

        public static bool CheckConnection(ref string ErrDsc ,string APServer, string APUser, string APPass) {
            if (RemoteFlag != "Y") {
                return true;
            }
            NetUseAgent process = NetUseAgent.Instance;
            if (!Connect(APServer, APUser, APPass, ref ErrDsc)) {
                ErrDsc = APServer + "无法连接到FileServer！" + ErrDsc;
                return false;
            }
            else
                return true;
        }

        public static bool Connect(string remoteHost, string userName, string passWord, ref string ErrDsc) {
            if (RemoteFlag != "Y") {
                return true;
            }
            bool connected = true;
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "net.exe";
            // Password and user name are each wrapped in double quotes with inner quotes escaped,
            // and a null becomes an empty string.
            proc.StartInfo.Arguments = "use \\\\" + remoteHost + " \"" + (passWord ?? "").Replace("\"", "\\\"") + "\" /user:\"" + (userName ?? "").Replace("\"", "\\\"") + "\"";
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.CreateNoWindow = true;

            try {
                proc.Start();
                // Only this copy, with the password masked, goes into ErrDsc.
                string cmdCommand = "net  use  \\\\" + remoteHost + "  ****    /user:" + userName;
                ErrDsc = ErrDsc + " command [" + cmdCommand + "]";
                // Closing input gives net.exe end of input instead of leaving it waiting at a
                // prompt.
                proc.StandardInput.Close();
                while (!proc.HasExited) {
                    proc.WaitForExit(1000);
                }

                string errormsg = proc.StandardError.ReadToEnd();
                // Any text on standard error marks failure; the exit code is not checked.
                if (errormsg != "") {
                    ErrDsc = ErrDsc + " errormsg [" + errormsg + "]";
                    connected = false;
                }
                proc.StandardError.Close();
            }
            catch (Exception ex) {
                // An exception replaces ErrDsc entirely, dropping what the caller and the command
                // line added.
                ErrDsc = ex.Message;
                connected = false;
            }
            finally {
                proc.Close();
                proc.Dispose();
            }

            return connected;
        }

        public static string ReplaceNetWorkPath(string path) {
            if (RemoteFlag != "Y") {
                return path;
            }
            // Every occurrence is replaced, not just a leading one, and lower-case letters map to
            // upper-case shares.
            path = path.Replace("C:", "C$");
            path = path.Replace("D:", "D$");
            path = path.Replace("E:", "E$");
            path = path.Replace("F:", "F$");
            path = path.Replace("c:", "C$");
            path = path.Replace("d:", "D$");
            path = path.Replace("e:", "E$");
            path = path.Replace("f:", "F$");

            if (
                path.StartsWith(@"\\" + server) || path.StartsWith(@"http")
                ) {
                return path;
            }
            else {
                // E.g. with server fs01, C:\Data\a.txt becomes C$\Data\a.txt and then
                // \\fs01\C$\Data\a.txt.
                return @"\\" + server + @"\" + path;
            }
        }

        public static string ReplaceNetWorkPathForSetting(string path, string Local) {
            if (RemoteFlag != "Y") {
                return path;
            }
            // All four drive letters are rewritten to the same Local letter, e.g. D:\Logs with
            // Local E becomes E:\Logs.
            path = path.Replace("C:", Local + ":");
            path = path.Replace("D:", Local + ":");
            path = path.Replace("E:", Local + ":");
            path = path.Replace("F:", Local + ":");

            path = path.Replace("c:", Local + ":");
            path = path.Replace("d:", Local + ":");
            path = path.Replace("e:", Local + ":");
            path = path.Replace("f:", Local + ":");

            return path;
        }

        static public string server = System.Configuration.ConfigurationManager.AppSettings["APServer"];

        static private string user = "EXAMPLE\\administrator";
        static private string pass = "<password>";

        static private string RemoteFlag = "Y";
    }
}

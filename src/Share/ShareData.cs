/*
 * Static helpers for a desktop program: integer checks on strings, a text log that puts the newest
 * entry first and moves to a backup when it grows large, and process utilities. WriteLog only
 * forwards to LogEvent, and the two share the size limit m_lLogSize. A second instance can be
 * detected either through a named mutex, whose handles are kept alive in m_lstMutex, or by
 * comparing executable paths. The remaining helpers run a cmd.exe script or close processes by
 * name.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Share
{
	public class ShareData
	{
        #region 文件操作

        /// <summary>
        /// Size in bytes at or above which LogEvent moves the log to a .bak copy before writing,
        /// checked against FileInfo.Length.
        /// </summary>
        private static long m_lLogSize = 5000000;

        #endregion

        #region 字符验证
        /// <summary>
        /// Regex method to check whether a string is a number
        /// </summary>
        /// <param name="strNum">number string</param>
        /// <returns>the number, if it string is not a number, return -1 </returns>
        public static int IsNumRegex(string strNum)
        {
            int ret = -1;
            try
            {
                // Only an optional minus sign followed by digits passes, but the parse can still
                // overflow, for example on "99999999999"; that exception is caught and -1 is
                // returned.
                if (strNum != null && System.Text.RegularExpressions.Regex.IsMatch(strNum, @"^-?\d+$"))
                    ret = int.Parse(strNum);
                else
                    ret = -1;
            }
            catch (Exception) { }

            return ret;
        }

        /// <summary>
        /// check if a string can be parse to int
        /// </summary>
        /// <param name="strNum">string</param>
        /// <returns>whether a number</returns>
        public static bool IsNumeric(string strNum)
        {
            // Relies on int.Parse throwing: null, empty, non-digit and out-of-Int32 strings all
            // give false, while surrounding white space and a leading sign are accepted.
            try
            {
                int.Parse(strNum);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region EVENTS

        public static void LogEvent(string filePath, string message)
        {
            FileStream fStream = null;
            try
            {
                FileInfo objFile = new FileInfo(filePath);

                // A log of 5,000,000 bytes or more is copied over any earlier .bak and then
                // deleted, so the write below starts a new file.
                if (objFile.Exists && objFile.Length >= m_lLogSize)
                {
                    objFile.CopyTo(filePath + ".bak", true);
                    objFile.Delete();
                }

                try
                {
                    fStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                }
                catch (System.UnauthorizedAccessException)
                {
                    // If the path can't be opened, only the file name is kept and placed under
                    // C:\, so D:\logs\app.log becomes C:\app.log; the same size check is then
                    // repeated for that file.
                    filePath = "C:\\" + filePath.Substring(filePath.LastIndexOf('\\') + 1, filePath.Length - filePath.LastIndexOf('\\') - 1);

                    objFile = new FileInfo(filePath);

                    if (objFile.Exists && objFile.Length >= m_lLogSize)
                    {
                        objFile.CopyTo(filePath + ".bak", true);
                        objFile.Delete();
                    }

                    fStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                }

                // The entry is prepended, not appended: the whole old text is read, the stream is
                // rewound, and the new entry plus the old text is written from the start. The
                // result is never shorter than before, so no old bytes remain past the end.
                StreamReader rStream = new StreamReader(fStream, Encoding.Unicode);
                string str = rStream.ReadToEnd();

                fStream.Seek(0, SeekOrigin.Begin);

                StreamWriter wStream = new StreamWriter(fStream, Encoding.Unicode);

                wStream.Write(DateTime.Now.ToString() + "\t" + message + "\r\n\r\n" + str);

                wStream.Close();
                fStream.Close();
            }
            catch (Exception) { }
            finally
            {
                // Every failure is swallowed so logging never throws to the caller; the stream is
                // closed here if an error left it open.
                if (fStream != null)
                    fStream.Close();
            }
        }

        public static void WriteLog(string filePath, string content)
        {
            LogEvent(filePath, content);
        }

        #endregion

        #region 进程相关
        /// <summary>
        /// Keeps every mutex this process created, so the handles stay referenced and their names
        /// stay taken while the process runs.
        /// </summary>
        private static List<System.Threading.Mutex> m_lstMutex = new List<System.Threading.Mutex>();

        public static bool GetRunningProcessByMutex(string strMark)
        {
            bool bRet = false;
            bool bExist;
            // The out flag is true when this call created the mutex: nobody else holds the name,
            // so the mutex is kept and false is returned. A result of true means another instance
            // already made it.
            System.Threading.Mutex mutexClient = new System.Threading.Mutex(false, strMark, out bExist);

            if (bExist)
            {
                bRet = false;
                m_lstMutex.Add(mutexClient);
            }
            else
                bRet = true;

            return bRet;
        }

        /// <summary>
        /// Check if the process is run more thatn once
        /// </summary>
        /// <returns></returns>
        public static bool IsReRunInstance()
        {
            System.Diagnostics.Process thisProcess = System.Diagnostics.Process.GetCurrentProcess();
            string strExePath = thisProcess.MainModule.FileName;

            System.Diagnostics.Process[] arrProcess = System.Diagnostics.Process.GetProcessesByName(thisProcess.ProcessName);
            foreach (System.Diagnostics.Process p in arrProcess)
            {
                // Only a process with the same name and the same full executable path counts, so a
                // copy run from another folder is ignored.
                if (p.MainModule.FileName == strExePath && p.Id != thisProcess.Id)
                    return true;
            }
            return false;
        }

        public static string Cmd(string[] cmd)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            //设置要启动的应用程序
            p.StartInfo.FileName = "cmd.exe";
            //是否使用操作系统shell启动
            p.StartInfo.UseShellExecute = false;
            // 接受来自调用程序的输入信息
            p.StartInfo.RedirectStandardInput = true;
            //输出信息
            p.StartInfo.RedirectStandardOutput = true;
            // 输出错误
            p.StartInfo.RedirectStandardError = true;
            //启动程序
            p.Start();
            // Standard error is read asynchronously and dropped, so its pipe can't fill and stall
            // cmd while the output is read below.
            p.BeginErrorReadLine();

            p.StandardInput.AutoFlush = true;
            for (int idx = 0; idx < cmd.Length; idx++)
            {
                p.StandardInput.WriteLine(cmd[idx].ToString());
            }

            // 执行完退出
            p.StandardInput.WriteLine("exit");

            // ReadToEnd returns once cmd quits after the final exit line, giving the echoed
            // commands and their output as one string.
            string ret = p.StandardOutput.ReadToEnd();

            if (!p.HasExited)
            {
                p.Kill();
            }
            p.Close();

            return ret;
        }

        public static bool CloseProcess(string ProcName)
        {
            bool bRet = false;

            ArrayList p_lst = new ArrayList();

            string t_str = "";
            int t_i = 0, t_j = 0;

            foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
            {
                t_str = p.ToString();
                // Process.ToString yields the type name followed by the process name in
                // parentheses; the text between them is compared exactly to ProcName, without
                // .exe.
                t_i = t_str.IndexOf("(") + 1;
                t_j = t_str.IndexOf(")");
                t_str = t_str.Substring(t_i, t_j - t_i);
                p_lst.Add(t_str);

                if (t_str == ProcName)
                {
                    // A normal close is tried first, and Kill follows when CloseMainWindow returns
                    // false, for example when there is no main window. Every match is handled, and
                    // the result is true if at least one was found.
                    if (!p.CloseMainWindow())
                    {
                        p.Kill(); //关闭进程
                    }

                    bRet = true;
                }
            }

            return bRet;
        }
        #endregion

	}
}

using System;
using System.Runtime.InteropServices;
using System.Data.OleDb;

namespace SHARE.Utility
{
    /// <summary>
    /// Class:Auto Mapping drive when request
    /// </summary>
    public class NetUseAgent
    {
        #region Signleton
        /// <summary>
        /// Single instance
        /// </summary>
        private static NetUseAgent _instance = new NetUseAgent();

        /// <summary>
        /// Public access property to retrieve proxy object
        /// </summary>
        public static NetUseAgent Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Private constructor to keep class from being instantiated directly
        /// </summary>
        private NetUseAgent()
        {
        }

        #endregion Signleton

        #region api constants WNet32.dll
        /// <summary>
        /// If wildcard drive
        /// </summary>
        const UInt32 USE_WILDCARD = 0xFFFFFFFF;
        /// <summary>
        /// Don't force to unmappind driver
        /// </summary>
        const UInt32 USE_NOFORCE = 0;
        /// <summary>
        /// Force to unmappind driver
        /// </summary>
        const UInt32 USE_FORCE = 1;
        /// <summary>
        /// Throw away all requests
        /// </summary>
        const UInt32 USE_LOTS_OF_FORCE = 2;

        const UInt32 USE_OK = 0;
        const UInt32 USE_PAUSED = 1;
        const UInt32 USE_SESSLOST = 2;
        const UInt32 USE_DISCONN = 3;
        const UInt32 USE_NETERR = 4;
        const UInt32 USE_CONN = 5;
        const UInt32 USE_RECONN = 6;

        #region errocodes
        /// <summary>
        /// NetUseError Code:ERROR_BAD_NET_NAME
        /// </summary>
        public const int NetNotFound = 67;

        /// <summary>
        /// NetUseError Code:ERROR_ALREADY_ASSIGNED
        /// </summary>
        public const int NetHasExisted = 85;

        /// <summary>
        /// NetUseError Code:ERROR_NOT_CONNECTED
        /// </summary>
        public const int NetHasNotExisted = 2250;
        #endregion
        #endregion

        /// <summary>
        /// Object of Data Structure USE_INFO2
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct USE_INFO2
        {
            /// <summary>
            /// Local drive letter requested
            /// </summary>
            public string local;
            /// <summary>
            /// The name of the sharing file/pring
            /// </summary>
            public string remote;
            /// <summary>
            /// Password to be sued to make the connection
            /// </summary>
            public string password;
            /// <summary>
            /// 0 is device,2 is printer
            /// </summary>
            public int status;
            /// <summary>
            /// 0 is disk drive,1 is printer
            /// </summary>
            public int type;
            /// <summary>
            /// Always set to zero
            /// </summary>
            public int refcount;
            /// <summary>
            /// Always set to zero
            /// </summary>
            public int usecount;
            /// <summary>
            /// The username to send
            /// </summary>
            public string username;
            /// <summary>
            /// The name of the NT domain
            /// </summary>
            public string domainname;            
        }

        #region api prototyes

        /// <summary>
        /// Api NetUseAdd Proto
        /// </summary>
        /// <param name="UncServerName"></param>
        /// <param name="level">to use 2 in this case</param>
        /// <param name="ui">USE_INFO2 structure</param>
        /// <param name="paramerror"></param>
        /// <returns></returns>
        [DllImport("NetApi32.dll",  EntryPoint = "NetUseAdd", CharSet = CharSet.Unicode)]
        public static extern int NetUseAdd(
            string UncServerName,
            int level,
            ref USE_INFO2 ui,
            out int paramerror);

        /// <summary>
        /// Api NetUseDel proto
        /// </summary>
        /// <param name="UncServerName"></param>
        /// <param name="UseName"></param>
        /// <param name="ForceCond"></param>
        /// <returns></returns>
        [DllImport("NetApi32.dll", EntryPoint = "NetUseDel", CharSet = CharSet.Unicode)]
        private static extern int NetUseDel(
            string UncServerName,
            string UseName,
            UInt32 ForceCond);
        
        #endregion api dec

        #region About App. functions

        /// <summary>
        /// Create a connection to a remote share server for some users
        /// </summary>
        /// <param name="username">The service account</param>
        /// <param name="password">the service acount password</param>
        /// <param name="localdriverID">ex.Z: [usually for local drive]</param>
        /// <param name="RemoteIP">IP:\\192.168.57.1\123 or LocalPath:\\c:\test</param>
        /// <param name="ErrorCode">NetUseErrorHandle(int Win32ErrorCode)</param>
        /// <returns></returns>
        public bool UseRecord(string username, string password, 
            string localdriverID, string RemoteIP, out int ErrorCode,out string ErrMsg)
        {
            ErrorCode = 0;
            ErrMsg = string.Empty;
            USE_INFO2 ui;
            ui = new USE_INFO2();
            ui.local=localdriverID;
            ui.remote=RemoteIP;
            ui.password = password;
            ui.username = username;
            ui.usecount = 1;//maybe in .net only 1 process can use 1 time...
            ui.type = 0;//Diskdrive

            int paramerror;
            int rc= NetUseAdd(null, 2, ref ui, out paramerror);
            if (rc != 0)
            {
                throw new System.Exception(ErrorCodeHandler(rc));
            } 

            return true;
        }
        /// <summary>
        /// Delete a connection by input user Driver Id
        /// </summary>
        /// <param name="resource"></param>
        public static void DeleteRecord(string resource)
        {
            int rc = 1;
            
            try
            {
                rc = NetUseDel(null, resource, USE_LOTS_OF_FORCE);
                if (rc != 0)
                {
                    throw new System.Exception(ErrorCodeHandler(rc));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Handle Error Code
        /// </summary>
        /// <param name="Win32ErrorCode"></param>
        /// <returns></returns>
        public static string ErrorCodeHandler(int Win32ErrorCode)
        {
            string ErrorString = string.Empty;
            switch (Win32ErrorCode)
            {
                case NetNotFound:
                    ErrorString = "輸入名稱錯誤！不認識的網路路徑或網路名稱...請檢查！";
                    break;
                case NetHasExisted:
                    ErrorString = "此網路裝置或是磁碟機字母已經存在，你必須使用別的網路裝置名稱或是磁碟機字母。";
                    break;
                case NetHasNotExisted:
                    ErrorString = "此名稱之網路連線不存在。";
                    break;
                default:
                    ErrorString = "Unkown Error Code.";
                    break;
            }
            return ErrorString+"\r\nWin32 Error Code:"+Win32ErrorCode.ToString();
        }
        #endregion

    }

}

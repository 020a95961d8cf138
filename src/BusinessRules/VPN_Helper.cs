using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Common;

namespace BusinessRules
{
    /// <summary>
    /// The link to the head office's server over .NET Remoting, at the URL of the appSetting
    /// HeadOfficeUrl (tcp://host:port/). The server publishes each remote class under its name there
    /// and takes calls by member name through System.Reflection.IReflect.InvokeMember, answering with
    /// the arguments as they stand after the call. The date of the last exchange of each kind of data
    /// is kept in HOLastDate.
    /// </summary>
    public class VPN_Helper
    {
        private const string CHANNEL = "VPN_Helper";

        private static string url
        {
            get { return ConfigurationManager.AppSettings["HeadOfficeUrl"]; }
        }

        /// <summary>True when a head office is configured and its server takes a connection.</summary>
        public static bool isVpnAvailable()
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            try
            {
                Uri uri = new Uri(url);
                using (TcpClient client = new TcpClient())
                {
                    return client.ConnectAsync(uri.Host, uri.Port).Wait(3000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Calls the method of the remote class on the head office's server with the values, and
        /// gives back the values as the call left them (a DataSet argument comes back filled).
        /// </summary>
        public void fillServerData(string remoteClass, string remoteMethod, ref object[] parameterValues)
        {
            lock (typeof(VPN_Helper))
            {
                if (ChannelServices.GetChannel(CHANNEL) == null)
                {
                    IDictionary properties = new Hashtable();
                    properties["name"] = CHANNEL;
                    ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                }
            }
            IReflect server = (IReflect)Activator.GetObject(typeof(IReflect), url.TrimEnd('/') + "/" + remoteClass);
            parameterValues = (object[])server.InvokeMember(remoteMethod, BindingFlags.InvokeMethod, null, null, parameterValues, null, null, null);
        }

        /// <summary>The date and time of the last exchange of the kind (e.g. #PARTYMAST), yyyy-MM-dd HH:mm:ss; null before the first.</summary>
        public string getLastDateById(string id)
        {
            DataSet ds = DataAccess.DataBase.query("SELECT LastDt FROM HOLastDate WHERE HOLastDateID = @id", "@id", id);
            return ds.Tables[0].Rows.Count == 0 ? null : Utility.CleanDateTime(ds.Tables[0].Rows[0]["LastDt"].ToString());
        }

        /// <summary>Keeps the date and time of the exchange of the kind.</summary>
        public void updateLastDateById(string id, string lastDt)
        {
            using (IDbConnection connection = new DataAccess.DataBase().GetConnection())
            {
                IDbCommand command = connection.CreateCommand();
                command.CommandText = "UPDATE HOLastDate SET LastDt = @dt WHERE HOLastDateID = @id";
                DataAccess.DataBase.addParameter(command, "@id", id);
                DataAccess.DataBase.addParameter(command, "@dt", Convert.ToDateTime(lastDt));
                if (command.ExecuteNonQuery() == 0)
                {
                    command.CommandText = "INSERT INTO HOLastDate (HOLastDateID, LastDt) VALUES (@id, @dt)";
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The date and time of the exchange now, yyyy-MM-dd HH:mm:ss.</summary>
        public string getHOServerDt()
        {
            return Utility.CleanDateTime(BusinessHelper.getEntryDt().ToString());
        }
    }
}

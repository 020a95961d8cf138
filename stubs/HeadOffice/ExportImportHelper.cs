// Stands in for the head office's server. It serves the one remote class that the library calls,
// dbprocessUI.ExportImportHelper, over .NET Remoting (a TcpServerChannel on 127.0.0.1), from the
// head office's own database: the connection string named HeadOffice in the host's configuration
// (stubs/SqlServer/start-db.sh makes it, share_ho, as a copy of the branch's empty database).
// BusinessRules.VPN_Helper calls its methods by name through System.Reflection.IReflect.InvokeMember,
// which answers with the arguments as the call left them.
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Share.DS;

namespace dbprocessUI
{
    public class ExportImportHelper : MarshalByRefObject, IReflect
    {
        /// <summary>Serves the class at tcp://127.0.0.1:port/dbprocessUI.ExportImportHelper (once a process).</summary>
        public static void Start(int port)
        {
            lock (typeof(ExportImportHelper))
            {
                if (ChannelServices.GetChannel("HeadOffice") != null)
                {
                    return;
                }
                IDictionary properties = new Hashtable();
                properties["name"] = "HeadOffice";
                properties["port"] = port;
                properties["bindTo"] = "127.0.0.1";
                BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
                formatter.TypeFilterLevel = TypeFilterLevel.Full;
                ChannelServices.RegisterChannel(new TcpServerChannel(properties, formatter), false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ExportImportHelper), typeof(ExportImportHelper).FullName, WellKnownObjectMode.SingleCall);
            }
        }

        /// <summary>
        /// Fills ds with the parties whose PartyMastId the query filterCondition selects, each table of
        /// PartyMastDS with their rows, as new rows (so that the branch writes them over its own).
        /// </summary>
        public void prepareCustomerMasterWithChildDataDs(DataSet ds, string filterCondition)
        {
            PartyMastDS party = new PartyMastDS();
            party.EnforceConstraints = false;
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["HeadOffice"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                foreach (DataTable table in party.Tables)
                {
                    if (!table.Columns.Contains("PartyMastId"))
                    {
                        continue;
                    }
                    DbCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT * FROM " + table.TableName + " WHERE R = 0 AND PartyMastId IN (" + filterCondition + ")";
                    DbDataAdapter adapter = factory.CreateDataAdapter();
                    adapter.SelectCommand = command;
                    adapter.AcceptChangesDuringFill = false;
                    adapter.Fill(party, table.TableName);
                }
            }
            ds.Merge(party);
        }

        public object InvokeMember(string name, BindingFlags invokeAttr, Binder binder, object target, object[] args,
            ParameterModifier[] modifiers, CultureInfo culture, string[] namedParameters)
        {
            GetType().InvokeMember(name, invokeAttr | BindingFlags.Public | BindingFlags.Instance, binder, this, args, modifiers, culture, namedParameters);
            return args;
        }

        public FieldInfo GetField(string name, BindingFlags bindingAttr) { return GetType().GetField(name, bindingAttr); }
        public FieldInfo[] GetFields(BindingFlags bindingAttr) { return GetType().GetFields(bindingAttr); }
        public MemberInfo[] GetMember(string name, BindingFlags bindingAttr) { return GetType().GetMember(name, bindingAttr); }
        public MemberInfo[] GetMembers(BindingFlags bindingAttr) { return GetType().GetMembers(bindingAttr); }
        public MethodInfo GetMethod(string name, BindingFlags bindingAttr) { return GetType().GetMethod(name, bindingAttr); }
        public MethodInfo GetMethod(string name, BindingFlags bindingAttr, Binder binder, Type[] types, ParameterModifier[] modifiers) { return GetType().GetMethod(name, bindingAttr, binder, types, modifiers); }
        public MethodInfo[] GetMethods(BindingFlags bindingAttr) { return GetType().GetMethods(bindingAttr); }
        public PropertyInfo[] GetProperties(BindingFlags bindingAttr) { return GetType().GetProperties(bindingAttr); }
        public PropertyInfo GetProperty(string name, BindingFlags bindingAttr) { return GetType().GetProperty(name, bindingAttr); }
        public PropertyInfo GetProperty(string name, BindingFlags bindingAttr, Binder binder, Type returnType, Type[] types, ParameterModifier[] modifiers) { return GetType().GetProperty(name, bindingAttr, binder, returnType, types, modifiers); }
        public Type UnderlyingSystemType { get { return GetType(); } }
    }
}

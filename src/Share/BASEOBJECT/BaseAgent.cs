/*
 * A base class that loads key and value settings into a property table, keeps a separate table of
 * data fields, and carries a status record that it can render as XML text through MidProcess.
 * Settings are loaded by InitProperty and read back by key; duplicate keys are rejected by the
 * underlying Hashtable.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using SHARE.Utility;
using SHARE.BRAVEVIA;
using SHARE.Utility.Data;

namespace SHARE.BASEOBJECT
{
    public class BaseAgent
    {
        public StringWriter SW = new StringWriter();

        /// <summary>
        /// A hash table for storing the object's properties and
        /// their values.
        /// </summary>
        private Hashtable PropertyHashtable = new Hashtable();

        /// <summary>
        /// A hash table for storing the object's datafields and
        /// their values.
        /// </summary>
        private Hashtable DataFieldHashtable = new Hashtable();

        public ResultDetailsCS ResultDetailsCS = new ResultDetailsCS();


        public BaseAgent()
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="CofgigPath_FileName">配置文件路径</param>
        public void InitProperty(string CofgigPath_FileName)
        {
            Config config = new Config();
            // ReadXml fills the add table from the file; each of its rows must carry key and value
            // columns.
            config.ReadXml(CofgigPath_FileName);
            foreach (System.Data.DataRow dr in config.add.Rows)
            {
                InitProperty(dr["key"], dr["value"]);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="key">参数Key</param>
        /// <param name="value">参数值</param>
        public void InitProperty(object key, object value)
        {
            // Hashtable.Add throws ArgumentException on a key already present. So loading the same
            // file twice, or a file with a repeated key, fails partway and keeps the entries added
            // before it.
            PropertyHashtable.Add(key, value);
        }
        /// <summary>
        /// 从属性表内获取参数值
        /// </summary>
        /// <param name="key">参数Key</param>
        /// <returns>参数值</returns>
        public string GetPropertyStr(object key)
        {
            // A stored value that is not a string throws InvalidCastException. A missing key gives
            // an empty string, whereas GetProperty gives null.
            if (PropertyHashtable.Contains(key))
                return (string)PropertyHashtable[key];
            else
                return string.Empty;
        }
        /// <summary>
        /// 从属性表内获取参数值
        /// </summary>
        /// <param name="key">参数Key</param>
        /// <returns>参数值</returns>
        public object GetProperty(object key)
        {
            if (PropertyHashtable.Contains(key))
                return PropertyHashtable[key];
            else
                return null;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="key">参数Key</param>
        /// <param name="value">参数值</param>
        public void InitDataFields(object key, object value)
        {
            // The same duplicate-key rule applies as for the property table.
            DataFieldHashtable.Add(key, value);
        }
        /// <summary>
        /// 从属性表内获取参数值
        /// </summary>
        /// <param name="key">参数Key</param>
        /// <returns>参数值</returns>
        public object GetDataFields(object key)
        {
            if (DataFieldHashtable.Contains(key))
                return DataFieldHashtable[key];
            else
                return null;
        }

        #region ResultDetails CS
        public string ReturnResultDetailsCSXML()
        {
            // Serializes the current status record, with the xsi and xsd namespace declarations
            // removed.
            return MidProcess.GenXmlStringFromXMLObject(ResultDetailsCS);
        }
        #endregion

    }
}

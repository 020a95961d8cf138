using System;
using System.Collections;
using System.Data;
using System.IO;


using SHARE.Utility;
using SHARE.ERRORLOG;
using SHARE.AGENT;
using SHARE.BRAVEVIA;
using SHARE.Utility.Satus ;

namespace SHARE.BASEOBJECT
{
	public class BaseDLLAgent
	{
        /// <summary>
        /// 紀錄 DLL 過程中產生的訊息（ERROR OR RETURN CODE）
        /// </summary>
		public StringWriter SW = new StringWriter (); 

        /// <summary>
        /// 暫存 DLL 初始化使用的 INI 檔參數(Config)
        /// </summary>
		private Hashtable PropertyHashtable = new Hashtable();
		
        /// <summary>
        /// 暫時存放 DataType 相關值
        /// </summary>
		private Hashtable DataFieldHashtable  = new Hashtable();

		/// <summary>
		/// 記錄此次傳送、接收訊息的相關內容
		/// </summary>
		public ResultDetailsCS ResultDetailsCS  = new ResultDetailsCS();

        /// <summary>
        /// DLL 的共用類別，目前除了初始化類別方法外，設定 Property 、 DataField 的值外，還有一些 Utility 供使用。
        /// </summary>
		public BaseDLLAgent()
		{

		}
        /// <summary>
        /// 初始化 DLL 所有要參照的 INI 檔
        /// </summary>
        /// <param name="CofgigPath_FileName"></param>
        /// <returns></returns>
		public string InitProperty (string CofgigPath_FileName)
		{
			try
			{
                //設定 Config
				Config Config = new Config (); 

                //讀取 App.Config 檔來源
                Config.ReadXml(CofgigPath_FileName);

                //將 App Config 中的 add 參數，透過 DataSet Table value 傳入 InitProperty(key,value) 中
                foreach (DataRow dr in Config.add.Rows) InitProperty(dr["key"], dr["value"]);

            }
			catch(Exception)
			{
                return SHARE.Utility.Satus.ConmmonStatus.ERROR;
			}

			return SHARE.Utility.Satus.ConmmonStatus.SUCCESS;
		}

        //初始化 DLL 所有 Property 設定 
		public void  InitProperty (object key , object value)
		{
			PropertyHashtable.Add (key,value);
		}


		/// <summary>
		/// 檢查 Key是否 exists
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool PropertyKeyIsContains(object key)
		{
			return PropertyHashtable.Contains(key);
		}

		/// <summary>
		/// 得到 最新 的 Property
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string GetPropertyStr(object key)
		{
			if (PropertyHashtable.Contains(key)) return (string) PropertyHashtable[key];
			else return string.Empty;
		}

		/// <summary>
		/// 得到 最新 的 Property
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public object GetProperty (object key)
		{
			if (PropertyHashtable.Contains(key)) return PropertyHashtable[key];
			else return null;
		}

		/// <summary>
		/// 設定 DLL Parameter
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void InitDataFields(object key ,object value)
		{
			DataFieldHashtable.Add (key,value);
		}

		/// <summary>
		/// 得到 所設的 Field Value
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public object GetDataFields(object key)
		{
			if (DataFieldHashtable.Contains(key)) return DataFieldHashtable[key];
			else return null;
		}

		/// <summary>
		/// 將 BRAVEVIA.ResultDetailsCS 轉成 XML string
		/// </summary>
		/// <returns></returns>
		public string ReturnResultDetailsCSXML ()
		{
			return SHARE.Utility.MidProcess.GenXmlStringFromXMLObject(ResultDetailsCS);
		}


	}
}

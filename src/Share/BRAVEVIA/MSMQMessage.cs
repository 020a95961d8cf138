/*
 * Defines the XML shape of a queued message for XmlSerializer: a root MSMQMessage holding repeated
 * INFO entries, one PARMS block of repeated PARINNO parameters, and a NOTE string. The collections
 * are untyped ArrayLists. Their attributes tell the serializer which class each entry is, so items
 * of any other class cannot be serialized. Every string field starts as empty, so a new message is
 * written with empty elements instead of leaving them out.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections;

namespace SHARE.BRAVEVIA
{
		/// <summary>
		/// Elements without an explicit Form, such as INFO and PARMS, are written in the
		/// SHARE.BRAVEVIA namespace. NOTE and the fields of the inner classes are marked
		/// Unqualified and carry no namespace.
		/// </summary>
		[System.Xml.Serialization.XmlRootAttribute(Namespace="SHARE.BRAVEVIA", IsNullable=false)]
		public class MSMQMessage
		{

			/// <summary>
			/// The XmlElement attribute is on the list itself, so each MSMQINFO item is written as
			/// its own INFO element directly under the root, with no wrapping element.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("INFO", typeof(MSMQINFO))]
			public ArrayList INFO = new ArrayList();

			[System.Xml.Serialization.XmlElementAttribute("PARMS", typeof(PARMS))]
			public PARMS PARMS = new PARMS();

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string NOTE = string.Empty;

		}

		public class MSMQINFO
		{
			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string App = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string ALERTMAIL = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string ERRLOGPATH = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string ID = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string DLL_ID = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string DLL_NAME = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string DLL_TYPENAME = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string METHODNAME = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string METHODRETURNTYPE = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string OPENMONITORQUEUE = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string MONITORQNAME = string.Empty;

		}
		
		public class PARMS
		{

			/// <summary>
			/// Entries appear as repeated PARINNO elements inside PARMS, and only MSMQPARMSAdd
			/// objects are accepted.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("PARINNO", typeof(MSMQPARMSAdd))]
			public ArrayList PARINFOLIST = new ArrayList();

		}

		public class MSMQPARMSAdd
		{
			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string Idflag = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string DataType = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string key = string.Empty;

			[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
			public string value = string.Empty;
			public MSMQPARMSAdd(string IdflagStr, string DataType, string keyStr,string valueStr) 
			{
				Idflag = IdflagStr;
				this.DataType = DataType;
				key = keyStr;
				value = valueStr;
			}
            /// <summary>
            /// XmlSerializer needs this parameterless constructor to rebuild entries when reading.
            /// </summary>
            public MSMQPARMSAdd() { }
			/// <summary>
			/// Overwrites all four fields and returns this instance, so a reused object can be set
			/// and added in one expression.
			/// </summary>
			public MSMQPARMSAdd SetMSMQPARMSAdd(string IdflagStr, string DataType, string keyStr,string valueStr) 
			{
				Idflag = IdflagStr;
                this.DataType = DataType;
				key = keyStr;
				value = valueStr;
				return this;
			}
		}

}

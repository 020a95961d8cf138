/*
 * Holds a status record as public string fields, which XmlSerializer writes as child elements
 * under a root in the SHARE.BRAVEVIA namespace. The owner field is set through a constructor or
 * SetResultDetailsCSOwner, and SetResultDetailsCSInfo fills the other fields and stamps the time.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace SHARE.BRAVEVIA
{
    /// <summary>
    /// CS Trans 
    /// </summary>
    [XmlRoot(Namespace = "SHARE.BRAVEVIA", IsNullable = false)]
    public class ResultDetailsCS
    {
        /// <summary>
        /// Unqualified form writes each child element without a namespace even though the root has
        /// one. Fields start empty rather than null, so the serializer writes an empty element
        /// instead of omitting it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string STATE = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WHO = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WHAT = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WHEN = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WHERE = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WHY = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HOW = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Details = string.Empty;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NOTE = string.Empty;

        public ResultDetailsCS()
        {

        }
        public ResultDetailsCS(string sWHO)
        {
            WHO = sWHO;
        }
        public void SetResultDetailsCSOwner(string sWHO)
        {
            WHO = sWHO;
        }
        /// <summary>
        /// 设置ResultDetailsCS
        /// </summary>
        /// <param name="sSTATE"></param>
        /// <param name="sWHAT"></param>
        /// <param name="sWHERE"></param>
        /// <param name="sWHY"></param>
        /// <param name="sDetails"></param>
        public void SetResultDetailsCSInfo(string sSTATE, string sWHAT, string sWHERE, string sWHY, string sDetails)
        {
            // HOW and NOTE are not touched, and the owner keeps whatever value was set before.
            STATE = sSTATE;
            WHAT = sWHAT;
            // Uses the current culture's default date and time format, so the text differs between
            // machines with different regional settings.
            WHEN = System.DateTime.Now.ToString();
            WHERE = sWHERE;
            WHY = sWHY;
            Details = sDetails;
        }
    }
}

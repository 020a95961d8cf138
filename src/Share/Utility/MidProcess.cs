/*
 * Converts between objects and XML with XmlSerializer, reading from files or strings and writing
 * to files or strings. The outer static methods are thin wrappers, with Request holding the
 * readers and Response the writers. GenXmlStringFromXMLFile chains a read and a write to turn an
 * XML file into re-serialized XML text, and every call builds a new serializer for the given type.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace SHARE.Utility
{
    /// <summary>
    /// 该类负责AP的数据转换。
    /// </summary>
    public class MidProcess
    {
        public MidProcess()
        {
        }
        /// <summary>
        /// HTML XML to HTML XML
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="tp"></param>
        /// <returns></returns>
        public static string GenXmlStringFromXMLFile(string fileName, Type tp)
        {
            // Passing through the object means the output follows the serializer's layout for tp
            // rather than the file's own formatting.
            object otempObject = Request.DeserializeToClassFromXMLFile(fileName, tp);
            return Response.WriteObjectToXmlString(otempObject);
        }

        public static object GenObjectFromXMLString(string xml, Type tp)
        {
            return Request.DeserializeToClassFromXMLString(xml, tp);
        }

        public static string GenXmlStringFromXMLObject(object otempObject)
        {
            return MidProcess.Response.WriteObjectToXmlString(otempObject);
        }

        /// <summary>
        /// XML BY FILE
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="tp"></param>
        /// <returns></returns>
        public static object GenObjectFromXMLFile(string fileName, Type tp)
        {
            return Request.DeserializeToClassFromXMLFile(fileName, tp);
        }

        public class Request
        {
            public Request()
            {
            }

            public static object DeserializeToClassFromXMLFile(string fileName, Type tp)
            {
                XmlSerializer deserializer = new XmlSerializer(tp);
                // A null XmlResolver stops the reader from fetching external resources such as
                // DTDs named in the document.
                XmlReader xmlReader = new XmlTextReader(new StreamReader(fileName)) { XmlResolver = null };
                object O = deserializer.Deserialize(xmlReader);
                xmlReader.Close();
                return O;
            }

            public static object DeserializeToClassFromXMLString(string sXml, string className)
            {
                // Type.GetType needs an assembly-qualified name unless the type lives in the
                // calling assembly or mscorlib. Otherwise it returns null, and the XmlSerializer
                // constructor throws.
                Type type = Type.GetType(className);
                XmlSerializer serializer = new XmlSerializer(type);
                TextReader Reader = new StringReader(sXml);
                object O = serializer.Deserialize(new XmlTextReader(Reader) { XmlResolver = null });
                Reader.Close();
                return O;
            }

            public static object DeserializeToClassFromXMLString(string sXml, Type oType)
            {
                XmlSerializer deserializer = new XmlSerializer(oType);
                XmlReader xmlReader = new XmlTextReader(new StringReader(sXml)) { XmlResolver = null };

                object O;
                O = deserializer.Deserialize(xmlReader);
                xmlReader.Close();
                return O;


            }
            public static void WriteObjectToXmlFile(object bluestar, string fileName)
            {
                // The serializer is built from the runtime type, so a derived object is written
                // with its own members.
                XmlSerializer serializer = new XmlSerializer(bluestar.GetType());
                TextWriter textWriter = new StreamWriter(fileName);
                serializer.Serialize(textWriter, bluestar);
                textWriter.Close();
            }

        }

        public class Response
        {
            public Response()
            {
            }

            public static void WriteObjectToXmlFile(object bluestar, string fileName)
            {
                XmlSerializer serializer = new XmlSerializer(bluestar.GetType());
                TextWriter textWriter = new System.IO.StreamWriter(fileName);
                serializer.Serialize(textWriter, bluestar);
                textWriter.Close();
            }
            /// <summary>
            /// 将一个序列化的对象转化成XML文本。使用该方法时必须考虑对象结构是否正确。
            /// </summary>
            /// <param name="bluestar">序列化以后的对象。该对象的对象结构和XML的定义必须一直。也就是说，该对象必须是由XML文本反序列化以后的对象</param>
            /// <returns>将一个序列化的对象转化成XML文本后的XML字符串</returns>
            public static string WriteObjectToXmlString(object bluestar)
            {
                XmlSerializer serializer = new XmlSerializer(bluestar.GetType());
                // Reports UTF-8, so the XML declaration says utf-8 although the text itself is a
                // .NET string.
                TextWriter textWriter = new StringWriterWithEncoding(Encoding.UTF8);
                serializer.Serialize(textWriter, bluestar);
                textWriter.Flush();
                textWriter.Close();
                // StringWriter keeps its buffer after Close, so ToString still returns the full
                // text.
                string strXmlText = textWriter.ToString();

                //再处理xml文档中的命名空间
                strXmlText = strXmlText.Replace(@"xmlns:xsd=""http://www.w3.org/2001/XMLSchema""", "");
                // Plain text removal of the two standard declarations leaves their surrounding
                // spaces, and the root tag keeps only its own xmlns, such as
                // xmlns="SHARE.BRAVEVIA".
                strXmlText = strXmlText.Replace(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""", "");

                return strXmlText;
            }
        }
    }
}

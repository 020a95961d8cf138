using System.Xml.Serialization;

namespace SHARE.BRAVEVIA
{
    [XmlRoot(IsNullable = false)]
    public class nfoepc
    {
        [XmlElement("job", typeof(PARMS))]
        public job PARMS = new job();
    }
}

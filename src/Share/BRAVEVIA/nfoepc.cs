/*
 * XML root type whose PARMS member serializes as a child element named job.
 */
using System.Xml.Serialization;

namespace SHARE.BRAVEVIA
{
    [XmlRoot(IsNullable = false)]
    public class nfoepc
    {
        [XmlElement("job", typeof(PARMS))]
        public PARMS PARMS = new PARMS();
    }
}

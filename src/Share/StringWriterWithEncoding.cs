/*
 * A StringWriter that reports a chosen encoding, so XML written through it declares that encoding
 * rather than UTF-16.
 */
using System.Text;
using System.IO;

namespace SHARE
{
    public class StringWriterWithEncoding : StringWriter
    {
        private Encoding encoding;
        
        public StringWriterWithEncoding(Encoding encoding)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// Without an encoding, the Encoding property returns null.
        /// </summary>
        public StringWriterWithEncoding()
        {
        }

        public override Encoding Encoding
        {
            get
            {
                return encoding;
            }
        }
    }

   
}

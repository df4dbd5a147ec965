/*
 * Gives every derived model a way to render itself as indented XML for logging, with no XML
 * declaration.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace JALVINO.GarnoNix.Model
{
    public class LogModel
    {
        public string ToXmlLog()
        {
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.OmitXmlDeclaration = true;
            setting.Indent = true;

            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xw = XmlWriter.Create(sw, setting))
                {
                    // Uses the runtime type, so a subclass's own properties are serialized too; a
                    // new serializer is built on each call.
                    XmlSerializer serializer = new XmlSerializer(GetType());

                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace keeps the xsi and xsd
                    // namespace attributes out of the output.
                    ns.Add(string.Empty, string.Empty);

                    serializer.Serialize(xw, this, ns);

                    return sw.ToString();
                }
            }
        }
    }
}

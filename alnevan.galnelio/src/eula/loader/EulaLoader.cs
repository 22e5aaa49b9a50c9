/*
 * Reads and writes Eula resources as XML on top of the shared app-resource loader: the base step
 * handles common resource data, then this class adds the name, the version and a Bodies element of
 * per-culture Body entries.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.eula.loader
{
    public class EulaLoader : AppResourceLoaderBase<Eula>
    {
        public EulaLoader()
            : base(EulaXml.Eula, EulaXml.Eulas)
        {

        }

        protected override void createFromXml(XElement eulaXml, Eula eula)
        {
            // Name is assigned after the base call, so the value read here is the one kept.
            base.createFromXml(eulaXml, eula);

            eula.Name = eulaXml.GetString(EulaXml.Name);
            eula.Version = eulaXml.GetInt(EulaXml.Version);

            var bodiesXml = eulaXml.Elements(EulaXml.Bodies);
            if (bodiesXml != null)
            {
                // Descendants searches every Bodies element at any depth, so bodies from several
                // containers are merged and appended to the existing Bodies list.
                var bodyXml = bodiesXml.Descendants(EulaXml.Body);

                foreach (var body in bodyXml)
                {
                    var eulaBody = new EulaBody();
                    eulaBody.Body = body.Value;
                    eulaBody.CultureCode = body.GetString(EulaXml.CultureCode);
                    eula.Bodies.Add(eulaBody);
                }
            }
        }

        protected override void createXml(Eula eula, XElement eulaXml)
        {
            base.createXml(eula, eulaXml);

            eulaXml.SetValue(EulaXml.Name, eula.Name);
            eulaXml.SetValue(EulaXml.Version, eula.Version);

            var bodiesXml = new XElement(EulaXml.Bodies);

            foreach (var body in eula.Bodies)
            {
                var bodyXml = new XElement(EulaXml.Body);
                bodyXml.SetAttributeValue(EulaXml.CultureCode, body.CultureCode);
                // Body text is written as CDATA, so its HTML markup is stored unescaped; reading
                // it back through Value returns the same text.
                bodyXml.Add(new XCData(body.Body));

                bodiesXml.Add(bodyXml);
            }
            eulaXml.Add(bodiesXml);
        }
    }
}

/*
 * Converts a LoadDefaultsResult to and from XML, with an optional EntityDefaultContext child and
 * an optional EntitySet child. A missing child is skipped on read, and a null property is skipped
 * on write. The context loader is static, built without a session and shared by all instances,
 * while each call makes a new EntitySetLoader with this loader's Session.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.loader
{
	public class LoadDefaultsResultLoader : LoaderBase<LoadDefaultsResult>
	{
		private static EntityDefaultContextLoader _entityDefaultContextLoader;

		public LoadDefaultsResultLoader(SessionInstance session)
			: base("LoadDefaultsResult", "LoadDefaultsResults", session)
		{

		}

		static LoadDefaultsResultLoader()
		{
			_entityDefaultContextLoader = new EntityDefaultContextLoader(null);
		}

		protected override void createFromXml(XElement loadDefaultsResultXml, LoadDefaultsResult loadDefaultsResult)
		{

			var entityDefaultContextXml = loadDefaultsResultXml.Element("EntityDefaultContext");

			if (entityDefaultContextXml != null)
			{
				loadDefaultsResult.EntityDefaultContext = _entityDefaultContextLoader.CreateFromXml(entityDefaultContextXml);
			}

			var entitySetXml = loadDefaultsResultXml.Element("EntitySet");

			if (entitySetXml != null)
			{
				// The EntitySet is read with this instance's Session, so the result depends on the
				// session given to the constructor.
				var loader = new EntitySetLoader(Session);
				loadDefaultsResult.EntitySet = loader.CreateFromXml(entitySetXml);
			}

		}


		protected override void createXml(LoadDefaultsResult loadDefaultsResult, XElement loadDefaultsResultXml)
		{

			if (loadDefaultsResult.EntityDefaultContext != null)
			{
				loadDefaultsResultXml.Add(_entityDefaultContextLoader.CreateXml(loadDefaultsResult.EntityDefaultContext, "EntityDefaultContext"));
			}

			if (loadDefaultsResult.EntitySet != null)
			{
				var loader = new EntitySetLoader(Session);
				loadDefaultsResultXml.Add(loader.CreateXml(loadDefaultsResult.EntitySet, "EntitySet"));
			}
		}

	}
}

using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.navigation.loader
{
	/// <summary>
	/// A data loader for navigation link requests.
	/// </summary>
	/// <typeparam name="T">The type of the navigation link request</typeparam>
	public class NavigationLinkRequestLoader<T> : LoaderBase<T>
		where T : NavigationLinkRequest, new()
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationLinkRequestLoader{T}"/> class.
		/// </summary>
		public NavigationLinkRequestLoader()
			: base("NavigationLinkRequest", "NavigationLinkRequests")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationLinkRequestLoader{T}"/> class.
		/// </summary>
		/// <param name="singularXmlName">Name of the singular XML.</param>
		/// <param name="pluralXmlName">Name of the plural XML.</param>
		public NavigationLinkRequestLoader(string singularXmlName, string pluralXmlName)
			: base(singularXmlName, pluralXmlName)
		{
		}

		/// <summary>
		/// Creates the from XML.
		/// </summary>
		/// <param name="navigationLinkRequestXml">The navigation link request XML.</param>
		/// <param name="navigationLinkRequest">The navigation link request.</param>
		protected override void createFromXml(XElement navigationLinkRequestXml, T navigationLinkRequest)
		{
			navigationLinkRequest.DomainKey = navigationLinkRequestXml.GetString("DomainKey");
			navigationLinkRequest.EntityId = navigationLinkRequestXml.GetLong("EntityId");
			navigationLinkRequest.Link = navigationLinkRequestXml.GetString("Link");
		}

		/// <summary>
		/// Creates the XML.
		/// </summary>
		/// <param name="navigationLinkRequest">The navigation link request.</param>
		/// <param name="navigationLinkRequestXml">The navigation link request XML.</param>
		protected override void createXml(T navigationLinkRequest, XElement navigationLinkRequestXml)
		{
			navigationLinkRequestXml.SetValue("DomainKey", navigationLinkRequest.DomainKey);
			navigationLinkRequestXml.SetValue("EntityId", navigationLinkRequest.EntityId);
			navigationLinkRequestXml.SetValue("Link", navigationLinkRequest.Link);
		}
	}

	/// <summary>
	/// Data loader for navigation link results.
	/// </summary>
	public class NavigationLinkResultLoader : NavigationLinkRequestLoader<NavigationLinkResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationLinkResultLoader"/> class.
		/// </summary>
		public NavigationLinkResultLoader()
			: base("NavigationLinkResult", "NavigationLinkResults")
		{
		}

		/// <summary>
		/// Creates the navigation link result from the XML.
		/// </summary>
		/// <param name="navigationLinkResultXml">The navigation link result XML.</param>
		/// <param name="navigationLinkResult">The navigation link result.</param>
		protected override void createFromXml(XElement navigationLinkResultXml, NavigationLinkResult navigationLinkResult)
		{
			base.createFromXml(navigationLinkResultXml, navigationLinkResult);
			navigationLinkResult.Link = navigationLinkResultXml.GetString("Link");
		}

		/// <summary>
		/// Creates the XML from the navigation link result.
		/// </summary>
		/// <param name="navigationLinkResult">The navigation link result.</param>
		/// <param name="navigationLinkResultXml">The navigation link result XML.</param>
		protected override void createXml(NavigationLinkResult navigationLinkResult, XElement navigationLinkResultXml)
		{
			base.createXml(navigationLinkResult, navigationLinkResultXml);
			navigationLinkResultXml.SetValue("Link", navigationLinkResult.Link);
		}
	}
}

using System.Xml.Linq;

using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.navigation.loader
{
	/// <summary>
	/// A data loader for navigation path request.
	/// </summary>
	/// <typeparam name="T">The type of the navigation path request.</typeparam>
	public class NavigationPathRequestLoader<T> : LoaderBase<T>
		where T : NavigationPathRequest, new()
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPathRequestLoader{T}"/> class.
		/// </summary>
		public NavigationPathRequestLoader()
			: base("NavigationPathRequest", "NavigationPathRequests")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPathRequestLoader{T}"/> class.
		/// </summary>
		/// <param name="singularXmlName">Name of the singular XML.</param>
		/// <param name="pluralXmlName">Name of the plural XML.</param>
		public NavigationPathRequestLoader(string singularXmlName, string pluralXmlName)
			: base(singularXmlName, pluralXmlName)
		{
		}

		/// <summary>
		/// Creates the navigation path request from the XML.
		/// </summary>
		/// <param name="navigationPathRequestXml">The navigation path request XML.</param>
		/// <param name="navigationPathRequest">The navigation path request.</param>
		protected override void createFromXml(XElement navigationPathRequestXml, T navigationPathRequest)
		{
			// Without a Key element the existing key is left as it is; for a new request that is
			// the empty EntityKey from the constructor.
			XElement keyElement = navigationPathRequestXml.Element("Key");
			if (keyElement != null)
			{
				navigationPathRequest.Key = new EntityKeyLoader(Session).CreateFromXml(keyElement);
			}
			navigationPathRequest.EntityDef = navigationPathRequestXml.GetString("EntityDef");
		}

		/// <summary>
		/// Creates the XML from the navigation path request.
		/// </summary>
		/// <param name="navigationPathRequest">The navigation path request.</param>
		/// <param name="navigationPathRequestXml">The navigation path request XML.</param>
		protected override void createXml(T navigationPathRequest, XElement navigationPathRequestXml)
		{
			// A null key writes no Key element at all, which reads back as the default empty key
			// rather than null.
			if (navigationPathRequest.Key != null)
			{
				navigationPathRequestXml.Add(new EntityKeyLoader(Session).CreateXml(navigationPathRequest.Key, "Key"));
			}
			navigationPathRequestXml.SetValue("EntityDef", navigationPathRequest.EntityDef);
		}
	}

	/// <summary>
	/// A data loader for the navigation path result.
	/// </summary>
	public class NavigationPathResultLoader : NavigationPathRequestLoader<NavigationPathResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPathResultLoader"/> class.
		/// </summary>
		public NavigationPathResultLoader()
			: base("NavigationPathResult", "NavigationPathResults")
		{
		}

		/// <summary>
		/// Creates the navigation path result from the XML.
		/// </summary>
		/// <param name="navigationPathResultXml">The navigation path result XML.</param>
		/// <param name="navigationPathResult">The navigation path result.</param>
		protected override void createFromXml(XElement navigationPathResultXml, NavigationPathResult navigationPathResult)
		{
			// The inherited key and EntityDef are loaded first, then the partition fields for the
			// result.
			base.createFromXml(navigationPathResultXml, navigationPathResult);
			navigationPathResult.AppPartitionId = navigationPathResultXml.GetLong("AppPartitionId");
			navigationPathResult.DomainPartitionId = navigationPathResultXml.GetLong("DomainPartitionId");
			navigationPathResult.SubPartitionId = navigationPathResultXml.GetLong("SubPartitionId");
			navigationPathResult.SubPartitionPath = navigationPathResultXml.GetString("SubPartitionPath");
		}

		/// <summary>
		/// Creates the XML from the navigation path result.
		/// </summary>
		/// <param name="navigationPathResult">The navigation path result.</param>
		/// <param name="navigationPathResultXml">The navigation path result XML.</param>
		protected override void createXml(NavigationPathResult navigationPathResult, XElement navigationPathResultXml)
		{
			base.createXml(navigationPathResult, navigationPathResultXml);
			navigationPathResultXml.SetValue("AppPartitionId", navigationPathResult.AppPartitionId);
			navigationPathResultXml.SetValue("DomainPartitionId", navigationPathResult.DomainPartitionId);
			navigationPathResultXml.SetValue("SubPartitionId", navigationPathResult.SubPartitionId);
			navigationPathResultXml.SetValue("SubPartitionPath", navigationPathResult.SubPartitionPath);
		}
	}
}

/*
 * Mutable command record for the legacy hub format, holding a label, a name, an attribute, an
 * actor string, a list of operations and a list of visibility conditions, plus a loader that maps
 * it to and from XML. Operations are loaded and saved through LegacyHubOperationLoader, and
 * conditions through ConditionalLoader, each inside its own child element. Both constructors leave
 * the two lists non-null, and the loader relies on that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hub.definition.legacy.operation;
using alnevan.galnelio.condition;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.legacy
{
	public class LegacyHubCommand
	{
		private string _label;
		private string _name;
		private string _attribute;
        private string _actor;
        private List<LegacyHubOperation> _operations;
        private List<Conditional> _visibleWhen;

		/// <summary>
		/// Both lists start empty and non-null. The loader appends operations with AddRange, and
		/// createXml reads VisibleWhen.Count, both of which need a list.
		/// </summary>
		public LegacyHubCommand() { this.Operations = new List<LegacyHubOperation>(); this.VisibleWhen = new List<Conditional>(); }
		/// <summary>
		/// Copies the scalar fields directly. Each operation is duplicated with Copy and each
		/// condition with the Conditional copy constructor, so the new command shares no list or
		/// list item with the source.
		/// </summary>
		public LegacyHubCommand(LegacyHubCommand flowCommand)
		{
			Name = flowCommand.Name;
			Label = flowCommand.Label;
			Attribute = flowCommand.Attribute;
			Actors = flowCommand.Actors;
			Operations = new List<LegacyHubOperation>();
			VisibleWhen = new List<Conditional>();

			if (flowCommand.Operations != null && flowCommand.Operations.Any())
			{
				foreach (var operation in flowCommand.Operations)
				{
					Operations.Add(operation.Copy());
				}
			}

			if (flowCommand.VisibleWhen != null && flowCommand.VisibleWhen.Any())
			{
				foreach (var condition in flowCommand.VisibleWhen)
				{
					VisibleWhen.Add(new Conditional(condition));
				}
			}
		}

		public string Label { get { return _label; } set { _label = value; } }
		public string Name { get { return _name; } set { _name = value; } }
		public string Attribute { get { return _attribute; } set { _attribute = value; } }
		/// <summary>
		/// The property is named Actors, but it is backed by _actor and stored under the XML name
		/// Actor.
		/// </summary>
		public string Actors { get { return _actor; } set { _actor = value; } }
		public List<LegacyHubOperation> Operations { get { return _operations; } set { _operations = value; } }
		public List<Conditional> VisibleWhen { get { return _visibleWhen; } set { _visibleWhen = value; } }
	}

	public class LegacyHubCommandLoader : LoaderBase<LegacyHubCommand>
	{
		public LegacyHubCommandLoader() : base("Command", "Commands") { }

		protected override void createFromXml(XElement hubCommandXml, LegacyHubCommand hubCommand)
		{
			hubCommand.Label = hubCommandXml.GetString("Label");
			hubCommand.Name = hubCommandXml.GetString("Name");
			hubCommand.Attribute = hubCommandXml.GetString("Attribute");
			hubCommand.Actors = hubCommandXml.GetString("Actor");

			// Operations are read only when an Operations child element exists. They are appended
			// to the list created by the constructor.
			var sortedOperations = hubCommandXml.Element("Operations");
			if (sortedOperations != null)
			{
				var operationLoader = new LegacyHubOperationLoader();
				hubCommand.Operations.AddRange(operationLoader.CreateListFromXml(sortedOperations));
			}

			// Unlike Operations, the VisibleWhen list is replaced by the loader's result instead
			// of being appended to.
			var sortedVisibleWhens = hubCommandXml.Element("VisibleWhen");
			if (sortedVisibleWhens != null)
			{
				var loader = new ConditionalLoader();
				hubCommand.VisibleWhen = loader.CreateListFromXml(sortedVisibleWhens);
			}
		}

		protected override void createXml(LegacyHubCommand hubCommand, XElement hubCommandXml)
		{
			hubCommandXml.SetValue("Label", hubCommand.Label);
			hubCommandXml.SetValue("Name", hubCommand.Name);
			hubCommandXml.SetValue("Attribute", hubCommand.Attribute);
			hubCommandXml.SetValue("Actor", hubCommand.Actors);

			// The Operations element is written only when at least one operation exists, so an
			// empty list produces no element.
			if (hubCommand.Operations != null && hubCommand.Operations.Any())
			{
				var loader = new LegacyHubOperationLoader();
				hubCommandXml.Add(loader.CreateListXml(hubCommand.Operations, "Operations"));
			}

			// VisibleWhen is read without a null check, so this relies on the list being non-null,
			// as both constructors ensure. An empty list writes no element.
			if(hubCommand.VisibleWhen.Count > 0)
			{
				var loader = new ConditionalLoader();
				hubCommandXml.Add(loader.CreateXmlFromList(hubCommand.VisibleWhen, "VisibleWhen"));
			}
		}
	}
}

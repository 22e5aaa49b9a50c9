/*
 * Plain actor record for the legacy hub format, together with a loader that maps it to and from
 * XML. The record holds five fields; the loader reads and writes each of them as a named value on
 * an Actor element.
 */
using System;
using System.Text;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.hub.definition.legacy
{
	public class LegacyHubActor
	{
		private LegacyHubActorType _type;
		private string _role;
		private string _group;
		private string _attribute;
		private string _name;

		public LegacyHubActor() { }
		/// <summary>
		/// The copy constructor copies all five fields one by one. The strings are immutable, so
		/// the copy stays independent.
		/// </summary>
		public LegacyHubActor(LegacyHubActor flowActor) { Role = flowActor.Role; Type = flowActor.Type; Name = flowActor.Name; Group = flowActor.Group; Attribute = flowActor.Attribute; }

		public LegacyHubActorType Type { get { return _type; } set { _type = value; } }
		public string Role { get { return _role; } set { _role = value; } }
		public string Group { get { return _group; } set { _group = value; } }
		public string Attribute { get { return _attribute; } set { _attribute = value; } }
		public string Name { get { return _name; } set { _name = value; } }
	}

	public class LegacyHubActorLoader : LoaderBase<LegacyHubActor>
	{
		/// <summary>
		/// Passes the element name Actor and the list name Actors to the base loader.
		/// </summary>
		public LegacyHubActorLoader()
			: base("Actor", "Actors")
		{
		}

		protected override void createFromXml(XElement hubActorXml, LegacyHubActor hubActor)
		{
			hubActor.Role = hubActorXml.GetString("Role");
			hubActor.Group = hubActorXml.GetString("Group");
			hubActor.Name = hubActorXml.GetString("Name");
			// The Type text is converted to the enum by EnumHelper. The result for missing or
			// unrecognised text depends on that helper.
			hubActor.Type = EnumHelper<LegacyHubActorType>.Parse(hubActorXml.GetString("Type"));
			hubActor.Attribute = hubActorXml.GetString("Attribute");
		}

		protected override void createXml(LegacyHubActor hubActor, XElement hubActorXml)
		{
			hubActorXml.SetValue("Role", hubActor.Role);
			hubActorXml.SetValue("Group", hubActor.Group);
			hubActorXml.SetValue("Attribute", hubActor.Attribute);
			hubActorXml.SetValue("Name", hubActor.Name);
			// The enum is written by its name, the same text form that createFromXml parses back.
			hubActorXml.SetValue("Type", hubActor.Type.ToString());
		}
	}
}

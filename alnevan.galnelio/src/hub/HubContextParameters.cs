/*
 * Named parameter bag carried inside hub events, built on a property collection. Fixed parameters
 * (app name, view name, partition and the entity-flow save flag) have typed accessors, and any
 * other name can be read or written as a string, boolean, long or nested collection. Setters
 * return the instance so calls chain. The parameterless constructor names the collection
 * "ContextParameters", which is how HubEvent creates it.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class HubContextParameters : Propertied
    {

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public HubContextParameters AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public string ViewName()
        {
            return Properties.String(Names.ViewName);
        }

        public HubContextParameters ViewName(string viewName)
        {
            Properties.String(Names.ViewName, viewName);
            return this;
        }

        /// <summary>
        /// The partition id is kept as an int here, unlike the long used by hub events, and the
        /// result is nullable so an unset value can be told apart.
        /// </summary>
        public int? PartitionId()
        {
            return Properties.IntOrDefault(Names.PartitionId);
        }

        public HubContextParameters PartitionId(int partitionId)
        {
            Properties.Int(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// An unset flag reads as false.
        /// </summary>
        public bool IsEntityFlowSave()
        {
            return Properties.BoolOrDefault(Names.IsEntityFlowSave, false).GetValueOrDefault();
        }

        public HubContextParameters IsEntityFlowSave(bool isEntityFlowSave)
        {
            Properties.Bool(Names.IsEntityFlowSave, isEntityFlowSave);
            return this;
        }


        /// <summary>
        /// Checks first for a string value under the name, then for a nested collection under the
        /// same name.
        /// </summary>
        public bool HasParameter(string name)
        {
            return String(name) != null || Properties.Properties(name) != null;
        }


        public string String(string name)
        {
            return Properties.String(name);
        }

        public HubContextParameters String(string name, string value)
        {
            Properties.String(name, value);
            return this;
        }

        public bool Boolean(string name)
        {
            return Properties.Bool(name);
        }

        /// <summary>
        /// Unwraps the nullable result of a lookup that was given defaultValue as its fallback.
        /// </summary>
        public bool BooleanOrDefault(string name, bool defaultValue)
        {
            return Properties.BoolOrDefault(name, defaultValue).Value;
        }

        public HubContextParameters Boolean(string name, bool value)
        {
            Properties.Bool(name, value);
            return this;
        }

        public long Long(string name)
        {
            return Properties.Long(name);
        }

        public long LongOrDefault(string name, long DefaultValue)
        {
            return Properties.LongOrDefault(name, DefaultValue).Value;
        }

        public HubContextParameters Long(string name, long? value)
        {
            Properties.Long(name, value);
            return this;
        }
            


        public PropertiedCollection<T> Propertied<T>(string name) where T : IPropertied
        {
            return Properties.Propertied<T>(name);
        }

        /// <summary>
        /// Stores a nested collection under the given name; Propertied&lt;T&gt; reads such a
        /// collection back as typed items.
        /// </summary>
        public HubContextParameters Propertied(string name, PropertyCollection properties)
        {
            Properties.Properties(name, properties);
            return this;
        }

        public HubContextParameters()
            : base(Names.ContextParameters)
        { }

        public HubContextParameters(string name)
            : base(name)
        { }

        /// <summary>
        /// Wraps an existing collection, as HubEvent does when it rebuilds parameters from received
        /// properties.
        /// </summary>
        public HubContextParameters(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Protected so that derived parameter types can reuse these keys.
        /// </summary>
        protected static class Names
        {
            public const string ContextParameters = "ContextParameters";
            public const string IsEntityFlowSave = "IsEntityFlowSave";
            public const string PartitionId = "PartitionId";
            public const string ViewName = "ViewName";
            public const string AppName = "AppName";
        }
    }
}

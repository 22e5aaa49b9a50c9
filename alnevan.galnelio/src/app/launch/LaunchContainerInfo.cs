/*
 * Describes a container for display by name and label, and holds an ordered list of target infos
 * in a nested property collection under "TargetInfos". The typed list lives in a field that can be
 * set three ways: onPropertiesSet rebuilds it from loaded properties, TargetInfo creates it lazily
 * and appends, and TargetInfos(IEnumerable) replaces it wholesale.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.app.launch
{
    public class LaunchContainerInfo : Propertied
    {
        private static class Names
        {
            public const string LaunchContainerInfo = "LaunchContainerInfo";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string TargetInfos = "TargetInfos";
        }

        private LaunchTargetInfoCollection _targetInfos;

        public LaunchContainerInfo() : base(Names.LaunchContainerInfo) { }
        public LaunchContainerInfo(PropertyCollection properties) : base(properties) { }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LaunchContainerInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public LaunchContainerInfo Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public LaunchContainerInfo TargetInfo(LaunchTargetInfo targetInfo)
        {
            createTargetInfos();
            _targetInfos.Add(targetInfo);
            return this;
        }

        public IOrdered<LaunchTargetInfo> TargetInfos()
        {
            // Gives the shared empty sequence while no list exists, so callers need no null check.
            return _targetInfos ?? OrderedHelper<LaunchTargetInfo>.Empty;
        }

        public LaunchContainerInfo TargetInfos(IEnumerable<LaunchTargetInfo> targetInfos)
        {
            // Always builds a new list instead of reusing the field, so entries held by the
            // previous wrapper are not carried over.
            _targetInfos = new LaunchTargetInfoCollection(Properties.New(Names.TargetInfos));
            _targetInfos.AddRange(targetInfos);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // A missing key keeps whatever list the field already holds.
            var targetInfosProperties = Properties.Properties(Names.TargetInfos);
            if(targetInfosProperties != null)
            {
                _targetInfos = new LaunchTargetInfoCollection(targetInfosProperties);
            }
        }

        private void createTargetInfos()
        {
            // The list is created only once, so repeated TargetInfo calls append to the same
            // collection.
            if(_targetInfos == null)
            {
                _targetInfos = new LaunchTargetInfoCollection(Properties.New(Names.TargetInfos));
            }
        }
    }
}

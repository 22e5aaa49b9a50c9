/*
 * Describes a launch as a property collection holding an ordered list of containers and one
 * target, each in a nested property collection under its own key. Typed wrappers for both are
 * cached in fields. onPropertiesSet rebuilds them from loaded properties, while adding a container
 * creates the nested list on demand. Prepare, implemented for IBuild, creates the container list
 * up front even if nothing has been added.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;

namespace alnevan.galnelio.app.launch
{
    public class Launch : Propertied, IBuild
    {
        private static class Names
        {
            public const string Launch = "Launch";
            public const string Containers = "Containers";
            public const string Target = "Target";
        }

        private LaunchContainerCollection _containers;
        private LaunchTarget _target;

        public Launch() : base(Names.Launch) { }
        public Launch(PropertyCollection properties) : base(properties) { }

        public Launch Container(LaunchContainer container)
        {
            createContainers();
            _containers.Add(container);
            return this;
        }

        public IOrdered<LaunchContainer> Containers()
        {
            // While no container has been added or loaded, this returns a shared empty sequence
            // instead of null.
            return _containers ?? OrderedHelper<LaunchContainer>.Empty;
        }

        public Launch RemoveContainer(LaunchContainer container)
        {
            // Does nothing when the list was never created.
            _containers?.Remove(container);
            return this;
        }

        public LaunchTarget Target()
        {
            return _target;
        }

        public Launch Target(LaunchTarget target)
        {
            _target = target;
            // The wrapper field and the nested properties are set together, so a later
            // onPropertiesSet wraps the same target properties again.
            Properties.Properties(Names.Target, target?.Properties);
            return this;
        }

        void IBuild.Prepare()
        {
            createContainers();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Only keys present in the loaded properties replace the fields; an absent key leaves
            // the existing wrapper as it is.
            var containersProperties = Properties.Properties(Names.Containers);
            if (containersProperties != null)
            {
                _containers = new LaunchContainerCollection(containersProperties);
            }
            var targetProperties = Properties.Properties(Names.Target);
            if(targetProperties != null)
            {
                _target = new LaunchTarget(targetProperties);
            }
        }

        private void createContainers()
        {
            if (_containers == null)
            {
                // The nested collection is created under "Containers", the same key
                // onPropertiesSet reads back.
                _containers = new LaunchContainerCollection(Properties.New(Names.Containers));
            }
        }
    }
}

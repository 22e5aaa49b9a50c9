/*
 * Describes what a launch opens: an app or app group, a label, an icon, a permission, and two sets
 * of names for app host types and containers. Scalar values live directly in the property
 * collection. The two sets are kept as HashSet fields and written back as one "|"-joined string
 * after every change, and the permission is stored as a nested property collection.
 * onPropertiesSet runs the reverse path, splitting the joined strings and wrapping the permission
 * properties, so the fields match what was loaded.
 */
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.app.launch
{
    public class LaunchTarget : Propertied
    {
        private static class Names
        {
            public const string LaunchTarget = "LaunchTarget";
            public const string App = "App";
            public const string AppGroup = "AppGroup";
            public const string AppHosts = "AppHosts";
            public const string Containers = "Containers";
            public const string Icon = "Icon";
            public const string Label = "Label";
            public const string Permission = "Permission";
        }

        /// <summary>
        /// Stays null until the first host is added or loaded. Because it is a set, adding the same
        /// type twice keeps one entry.
        /// </summary>
        private HashSet<string> _appHosts;
        private HashSet<string> _containers;
        private Permission _permission;

        public LaunchTarget() : base(Names.LaunchTarget) { }
        public LaunchTarget(PropertyCollection properties) : base(properties) { }

        public string App()
        {
            return Properties.String(Names.App);
        }

        public LaunchTarget App(string app)
        {
            Properties.String(Names.App, app);
            return this;
        }

        public string AppGroup()
        {
            return Properties.String(Names.AppGroup);
        }

        public LaunchTarget AppGroup(string appGroup)
        {
            Properties.String(Names.AppGroup, appGroup);
            return this;
        }

        /// <summary>
        /// The whole set is joined again after each add, so adding "a" and then "b" stores both
        /// names separated by "|". Adding "a" again changes nothing. HashSet enumeration order is
        /// not guaranteed, so the stored order may differ from insertion order.
        /// </summary>
        public LaunchTarget AppHost(string appHostType)
        {
            createAppHosts();
            _appHosts.Add(appHostType);
            Properties.String(Names.AppHosts, string.Join("|", _appHosts));
            return this;
        }

        public IEnumerable<string> AppHosts()
        {
            // Enumerable.Empty is returned while the set was never created.
            return _appHosts ?? Enumerable.Empty<string>();
        }
        public LaunchTarget RemoveAppHost(string appHostType)
        {
            // Without a set there is nothing to remove, and the stored string is left unchanged.
            if(_appHosts != null)
            {
                _appHosts.Remove(appHostType);
                // Removing the last host stores an empty string, which onPropertiesSet treats the
                // same as no hosts.
                Properties.String(Names.AppHosts, string.Join("|", _appHosts));
            }
            return this;
        }

        /// <summary>
        /// Uses the same add-then-join pattern as AppHost, applied to container names under
        /// "Containers".
        /// </summary>
        public LaunchTarget Container(string container)
        {
            createContainers();
            _containers.Add(container);
            Properties.String(Names.Containers, string.Join("|", _containers));
            return this;
        }
        public IEnumerable<string> Containers()
        {
            return _containers ?? Enumerable.Empty<string>();
        }

        public LaunchTarget RemoveContainer(string container)
        {
            if (_containers != null)
            {
                _containers.Remove(container);
                Properties.String(Names.Containers, string.Join("|", _containers));
            }
            return this;
        }

        public LaunchTargetIcon Icon()
        {
            // Returns LaunchTargetIcon.Default when no icon has been stored.
            return Properties.EnumOrDefault<LaunchTargetIcon>(Names.Icon, LaunchTargetIcon.Default);
        }

        public LaunchTarget Icon(LaunchTargetIcon icon)
        {
            Properties.Enum(Names.Icon, icon);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LaunchTarget Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public Permission Permission()
        {
            return _permission;
        }

        public LaunchTarget Permission(Permission permission)
        {
            _permission = permission;
            // The permission's properties are stored under the nested key next to the field, so a
            // reload rebuilds the same permission.
            Properties.Properties(Names.Permission, permission?.Properties);
            return this;
        }

        private void createAppHosts()
        {
            if (_appHosts == null)
            {
                _appHosts = new HashSet<string>();
            }
        }

        private void createContainers()
        {
            if(_containers == null)
            {
                _containers = new HashSet<string>();
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // The stored string is split on "|", so a single name that itself contains "|", such
            // as "x|y", comes back as two names, "x" and "y". An empty or missing string leaves
            // the set null, the same as a target that never had entries.
            var hosts = Properties.String(Names.AppHosts);
            if (!string.IsNullOrEmpty(hosts))
            {
                _appHosts = new HashSet<string>(hosts.Split('|'));
            }
            var containers = Properties.String(Names.Containers);
            if(!string.IsNullOrEmpty(containers))
            {
                _containers = new HashSet<string>(containers.Split('|'));
            }
            var permissionProperties = Properties.Properties(Names.Permission);
            if(permissionProperties != null)
            {
                // Wraps the loaded nested properties in a new Permission. Without them the field
                // keeps its previous value.
                _permission = new Permission(permissionProperties);
            }
        }
    }
}

/*
 * Defines behaviors as propertied objects, plus a collection that builds them from property
 * collections. BehaviorCollection hands its base class the createBehavior factory, which picks the
 * concrete type from the property name. "Set" gives a SetBehavior, "Clear" gives a ClearBehavior,
 * and any other name raises a PlatformException that includes the name.
 */
using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.service;

namespace alnevan.galnelio.ui.behavior
{
	public abstract class Behavior : Propertied
	{
		public Behavior(string name) : base(name){}
		public Behavior(PropertyCollection properties) : base(properties){}
	}

    public class BehaviorCollection : PropertiedCollection<Behavior>
    {
        private static class Names
        { 
            public static string Behaviors = "Behaviors";
        }

        public BehaviorCollection(string name) : base(name, createBehavior) {}
        public BehaviorCollection(PropertyCollection properties) : base(properties, createBehavior) {}

		/// <summary>
		/// Matching is exact and case-sensitive, as a C# string switch is; for example "set" falls
		/// to the default case and throws.
		/// </summary>
		private static Behavior createBehavior(PropertyCollection properties)
		{
			switch(properties.PropertyName)
			{
				case "Set":
					return new SetBehavior(properties);

				case "Clear":
					return new ClearBehavior(properties);

				default:
					throw new PlatformException(String.Format("Unknown Behavior '{0}'", properties.PropertyName));
			}
		}
    }

	public class SetBehavior : Behavior
	{
        private static class Names 
        {
            /// <summary>
            /// This name matches the "Set" case in createBehavior, as "Clear" below matches its
            /// case.
            /// </summary>
            public const string Set = "Set"; 
        }

		public SetBehavior() : base(Names.Set) {}
		public SetBehavior(PropertyCollection properties) : base(properties) {}
	}

	public class ClearBehavior : Behavior
	{
        private static class Names 
        {
            public const string Clear = "Clear"; 
        }

		public ClearBehavior() : base(Names.Clear) {}
		public ClearBehavior(PropertyCollection properties) : base(properties) {}
	}
}

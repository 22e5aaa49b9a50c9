/*
 * Event arguments that store the given name as Path, along with the given set of EntityData
 * objects as Notified.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class AttributedModifiedEventArgs : EventArgs
	{
		public string Path { get; protected set; }
		public HashSet< EntityData > Notified { get; protected set; }

		public AttributedModifiedEventArgs( string name, HashSet< EntityData > notified )
		{
			this.Path = name;
			this.Notified = notified;
		}
	}
}

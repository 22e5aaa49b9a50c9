/*
 * Maps a sub-collection's property name to a concrete log action. Only Form is recognised; any
 * other name throws PlatformException.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
	public static class LogActionFactory
	{
		public static LogAction Create(PropertyCollection properties)
		{
			var propertyName = properties.PropertyName;

			switch (propertyName)
			{
				case "Form": return new Form(properties);
			}

			throw new PlatformException(string.Format("Unknown LogAction '{0}'", properties.PropertyName));
		}
	}
}

/*
 * Declares one parameterless Prepare method for types that take part in a build.
 */
using alnevan.galnelio.feature;

namespace alnevan.galnelio.resourcebuilder
{
	public interface IBuild
	{
		void Prepare();
	}
}

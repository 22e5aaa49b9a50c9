/*
 * Narrows IDirector.Resource to Visual by redeclaring it with new.
 */
using alnevan.galnelio.hub.definition.visual;

namespace alnevan.galnelio.resourcebuilder.director.hub.visual
{
	public interface IVisualDirector : IDirector
	{
		new Visual Resource { get; }
	}
}

/*
 * Narrows IDirector.Resource to the hub Directive type, named fully qualified, by redeclaring it
 * with new.
 */
using System.Linq.Expressions;


using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;

namespace alnevan.galnelio.resourcebuilder.director.hub.directive
{
	public interface IDirectiveDirector : IDirector
	{
		new alnevan.galnelio.hub.definition.directive.Directive Resource { get; }
	}
}

/*
 * Narrows IDirector.Resource to Feature by redeclaring it with new.
 */
using System.Linq.Expressions;
using alnevan.galnelio.feature;

namespace alnevan.galnelio.resourcebuilder.director
{
	public interface IFeatureDirector : IDirector
	{
		new Feature Resource { get; }
	}
}

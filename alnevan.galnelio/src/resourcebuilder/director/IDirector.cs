/*
 * Declares the director node shape: a ResourceBuilder, a resource object and a parent Director,
 * with generic lookups of the parent and an ancestor by Director subtype. ForEach and Execute
 * return a TDirector, so calls can chain; Remove and GetResources work on Director instances.
 * DirectorsChangedType names Added 0 and Removed 1.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace alnevan.galnelio.resourcebuilder.director
{
	#region DirectorsChangedType

	public enum DirectorsChangedType
	{
		Added,
		Removed
	}

	#endregion DirectorsChangedType

	#region IDirector

	public interface IDirector
	{
		ResourceBuilder ResourceBuilder { get; }
		object Resource { get; }
		Director Parent { get; }
		TDirector GetParent<TDirector>() where TDirector : Director;
		TDirector GetAncestor<TDirector>() where TDirector : Director;
		TDirector ForEach<TDirector, T>(IEnumerable<T> items, Action<T> item) where TDirector : Director;
		TDirector Execute<TDirector>(Action execute) where TDirector : Director;
		void Remove(Director director);
		IEnumerable<Director> GetResources();
	}

	#endregion IDirector
}

using System;
using System.Collections.Generic;

namespace alnevan.galnelio.resourcebuilder.director
{
	/// <summary>
	/// A node of the builder tree: it directs one resource and holds the directors of the
	/// resources below it.
	/// </summary>
	public abstract class Director : IDirector
	{
		private readonly List<Director> _directors;

		/// <summary>
		/// A director given a parent adds itself to that parent's directors.
		/// </summary>
		protected Director(ResourceBuilder resourceBuilder, Director parent, object resource)
		{
			_directors = new List<Director>();
			ResourceBuilder = resourceBuilder;
			Parent = parent;
			Resource = resource;
			if (parent != null)
			{
				parent._directors.Add(this);
			}
		}

		public ResourceBuilder ResourceBuilder { get; private set; }

		public object Resource { get; private set; }

		public Director Parent { get; private set; }

		/// <summary>
		/// Null when there is no parent or it is of another type.
		/// </summary>
		public TDirector GetParent<TDirector>() where TDirector : Director
		{
			return Parent as TDirector;
		}

		/// <summary>
		/// The nearest director above this one of the given type, or null.
		/// </summary>
		public TDirector GetAncestor<TDirector>() where TDirector : Director
		{
			for (Director ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
			{
				TDirector typedAncestor = ancestor as TDirector;
				if (typedAncestor != null)
				{
					return typedAncestor;
				}
			}
			return null;
		}

		public TDirector ForEach<TDirector, T>(IEnumerable<T> items, Action<T> item) where TDirector : Director
		{
			foreach (T value in items)
			{
				item(value);
			}
			return this as TDirector;
		}

		public TDirector Execute<TDirector>(Action execute) where TDirector : Director
		{
			execute();
			return this as TDirector;
		}

		public void Remove(Director director)
		{
			if (_directors.Remove(director))
			{
				director.Parent = null;
			}
		}

		public IEnumerable<Director> GetResources()
		{
			return _directors;
		}
	}
}

using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
	/// <summary>
	/// A field path together with the conditions listed in When.
	/// </summary>
	public class DataSourceField
	{
		/// <summary>
		/// Gets or sets the path.
		/// </summary>
		/// <value>
		/// The path.
		/// </value>
		public string Path { get; set; }

		/// <summary>
		/// Gets or sets the when.
		/// </summary>
		/// <value>
		/// The when.
		/// </value>
		public List<Conditional> When { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSourceField"/> class.
		/// </summary>
		public DataSourceField()
		{
			When = new List<Conditional>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSourceField"/> class.
		/// </summary>
		/// <param name="dataSourceField">The data source field to copy.</param>
		public DataSourceField(DataSourceField dataSourceField)
		{
			Path = dataSourceField.Path;
			// A null When list on the source becomes an empty list, and each condition is copied
			// as a new object.
			When = new List<Conditional>();
			if (dataSourceField.When != null)
			{
				foreach (Conditional condition in dataSourceField.When)
				{
					When.Add(new Conditional(condition));
				}
			}
		}
	}
}

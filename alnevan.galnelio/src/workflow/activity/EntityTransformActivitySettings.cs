/*
 * Holds the configuration of an entity-transform activity: the transform name, three flags and a
 * list of conditions. The parameterless constructor turns SyncFormData and UpdateEntityHistory on
 * and leaves IgnoreSource false. The copy constructor copies the name and flags and rebuilds each
 * condition through Conditional's copy constructor into a new list.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class EntityTransformActivitySettings : ActivitySettings
	{
		private string _entityTransformName;	
	private bool _ignoreSource;	
	private bool _syncFormData;	
	private bool _updateEntityHistory;	
	private List<Conditional> _conditions;	

		
		public string EntityTransformName
		{
			get { return _entityTransformName; }
			set { _entityTransformName = value; }
		}
		public bool IgnoreSource
		{
			get { return _ignoreSource; }
			set { _ignoreSource = value; }
		}
		public bool SyncFormData
		{
			get { return _syncFormData; }
			set { _syncFormData = value; }
		}
		public bool UpdateEntityHistory
		{
			get { return _updateEntityHistory; }
			set { _updateEntityHistory = value; }
		}
		public List<Conditional> Conditions
		{
			get { return _conditions; }
			set { _conditions = value; }
		}

		/// <summary>
		/// Both flags start true here, while IgnoreSource keeps the bool default of false.
		/// </summary>
		public EntityTransformActivitySettings()
		{
			Conditions = new List<Conditional>();
			SyncFormData = true;
			UpdateEntityHistory = true;
		}

		/// <summary>
		/// Clone Entity Transform activity
		/// </summary>
		public EntityTransformActivitySettings(EntityTransformActivitySettings entityTransformActivitySettings)
		{
			EntityTransformName = entityTransformActivitySettings.EntityTransformName;
			IgnoreSource = entityTransformActivitySettings.IgnoreSource;
			SyncFormData = entityTransformActivitySettings.SyncFormData;
			UpdateEntityHistory = entityTransformActivitySettings.UpdateEntityHistory;
			// The source must not be null. Conditions is always a new list, and it is left empty
			// when the source list is null or empty.
			Conditions = new List<Conditional>();
			if (entityTransformActivitySettings.Conditions != null && entityTransformActivitySettings.Conditions.Any())
			{
				foreach (Conditional condition in entityTransformActivitySettings.Conditions)
				{
					Conditions.Add(new Conditional(condition));
				}
			}

		}
	}
 }

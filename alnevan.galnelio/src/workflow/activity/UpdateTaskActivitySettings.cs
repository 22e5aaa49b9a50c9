 
 /*
  * Holds four strings for an update-task activity: step name, task name, target step and entity
  * transform name. Neither constructor adds logic: a new instance has all four null, and the copy
  * constructor assigns each from the source.
  */
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class UpdateTaskActivitySettings : ActivitySettings
	{
		private string _stepName;	
		private string _taskName;	
		private string _targetStep;	
		private string _entityTransformName;	

		
		public string StepName
		{
			get { return _stepName; }
			set { _stepName = value; }
		}
		public string TaskName
		{
			get { return _taskName; }
			set { _taskName = value; }
		}
		public string TargetStep
		{
			get { return _targetStep; }
			set { _targetStep = value; }
		}
		public string EntityTransformName
		{
			get { return _entityTransformName; }
			set { _entityTransformName = value; }
		}

		public UpdateTaskActivitySettings()
		{
			
		}

		/// <summary>
		/// Clone Update Task activity
		/// </summary>
		public UpdateTaskActivitySettings(UpdateTaskActivitySettings updateTaskActivitySettings)
		{
			// The source must not be null; there are no nested objects, so plain assignment yields
			// an independent copy.
			StepName = updateTaskActivitySettings.StepName;
			TargetStep = updateTaskActivitySettings.TargetStep;
			TaskName = updateTaskActivitySettings.TaskName;
			EntityTransformName = updateTaskActivitySettings.EntityTransformName;
		}
	}
 }

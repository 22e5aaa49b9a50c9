/*
 * Holds one task as plain settable state: its key, entity definition, recipients, text fields,
 * four timestamps, status values and a completion flag. No member validates or links to another,
 * so IsComplete, Status, PercentComplete and CompletedDateTime can disagree unless callers keep
 * them in step. The parameterless constructor chains to the key constructor with a new EntityKey,
 * so a task built that way starts with a key object rather than null.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.task
{
	/// <summary>
	/// Task
	/// </summary>
	public class Task
    {
		private EntityKey _key;
		private String _entityDef;
		/// <summary>
		/// The recipient set starts null; no constructor creates one.
		/// </summary>
		private EntitySet _toParticipants;
		private String _label;
		private String _from;
		private String _description;
		/// <summary>
		/// DateTime is a value type, so a timestamp that was never set reads as DateTime.MinValue
		/// rather than null, and code that checks for an unset date has to compare against that
		/// value.
		/// </summary>
		private DateTime _createdDateTime;
		private DateTime _startDateTime;
		private DateTime _dueDateTime;
		private DateTime _completedDateTime;
		private String _status;
		private String _priority;
		/// <summary>
		/// Percent complete is kept as a string, so any numeric range or format is up to the
		/// caller; nothing here parses or bounds it.
		/// </summary>
		private String _percentComplete;
		private string _workflowContext;
		private Boolean _isComplete;

		/// <summary>
		/// Task
		/// </summary>
	    public Task() :  this (new EntityKey())
	    {
	    }

		/// <summary>
		/// Task
		/// </summary>
		/// <param name="key"></param>
		public Task(EntityKey key)
	    {
			// Stored as given; passing null here leaves the task without a key, unlike the
			// parameterless constructor.
			this.Key = key;
	    }

		/// <summary>
		/// Key
		/// </summary>
	    public EntityKey Key
		{
		    get { return _key; }
		    set { _key = value; }
		}

		/// <summary>
		/// EntityDef
		/// </summary>
		public string EntityDef
		{
			get { return _entityDef; }
			set { _entityDef = value; }
		}

		/// <summary>
		/// ToParticipants
		/// </summary>
		public EntitySet ToParticipants
		{
			get { return _toParticipants; }
			set { _toParticipants = value; }
		}

		/// <summary>
		/// Label
		/// </summary>
		public String Label
		{
			get { return _label; }
			set { _label = value; }
		}

		/// <summary>
		/// From
		/// </summary>
		public String From
		{
			get { return _from; }
			set { _from = value; }
		}

		/// <summary>
		/// Description
		/// </summary>
		public String Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// CreatedDateTime
		/// </summary>
	    public DateTime CreatedDateTime
		{
		    get { return _createdDateTime; }
		    set { _createdDateTime = value; }
		}

		/// <summary>
		/// StartDateTime
		/// </summary>
	    public DateTime StartDateTime
		{
		    get { return _startDateTime; }
		    set { _startDateTime = value; }
		}

		/// <summary>
		/// DueDateTime
		/// </summary>
	    public DateTime DueDateTime
		{
		    get { return _dueDateTime; }
		    set { _dueDateTime = value; }
		}

		/// <summary>
		/// CompletedDateTime
		/// </summary>
	    public DateTime CompletedDateTime
		{
		    get { return _completedDateTime; }
		    set { _completedDateTime = value; }
		}

		/// <summary>
		/// Status
		/// </summary>
	    public String Status
		{
		    get { return _status; }
		    set { _status = value; }
		}

		/// <summary>
		/// Priority
		/// </summary>
	    public String Priority
		{
		    get { return _priority; }
		    set { _priority = value; }
		}

		/// <summary>
		/// PercentComplete
		/// </summary>
	    public String PercentComplete
		{
		    get { return _percentComplete; }
		    set { _percentComplete = value; }
		}

		/// <summary>
		/// WorkflowContext
		/// </summary>
		public String WorkflowContext
		{
			get { return _workflowContext; }
			set { _workflowContext = value; }
		}

		/// <summary>
		/// IsComplete
		/// </summary>
	    public Boolean IsComplete
		{
		    get { return _isComplete; }
		    set { _isComplete = value; }
		}
    }
}

/*
 * Holds an invoke-method activity's class and method names, a script setting and its conditions.
 * The parameterless constructor creates the ScriptSettings and an empty condition list and leaves
 * both names null. The copy constructor copies the names directly and rebuilds the script and each
 * condition through their copy constructors.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.script;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class InvokeMethodActivitySettings : ActivitySettings
	{
		private string _className;	
	private string _methodName;	
	private ScriptSettings _platformScript;	
	private List<Conditional> _conditions;	

		
		public string ClassName
		{
			get { return _className; }
			set { _className = value; }
		}
		public string MethodName
		{
			get { return _methodName; }
			set { _methodName = value; }
		}
		public ScriptSettings PlatformScript
		{
			get { return _platformScript; }
			set { _platformScript = value; }
		}
		public List<Conditional> Conditions
		{
			get { return _conditions; }
			set { _conditions = value; }
		}

		public InvokeMethodActivitySettings()
		{
			PlatformScript = new ScriptSettings();
			Conditions = new List<Conditional>();
		}

		/// <summary>
		/// Clone InvokeMethod activity
		/// </summary>
		public InvokeMethodActivitySettings(InvokeMethodActivitySettings invokeMethodActivitySettings)
		{
			ClassName = invokeMethodActivitySettings.ClassName;
			MethodName = invokeMethodActivitySettings.MethodName;
			// When the source's PlatformScript is null the clone's stays null, unlike on a newly
			// constructed instance.
			if (invokeMethodActivitySettings.PlatformScript != null)
			{
				PlatformScript = new ScriptSettings(invokeMethodActivitySettings.PlatformScript);
			}
			// This is always a new list, and it is empty for a null or empty source list.
			Conditions = new List<Conditional>();
			if (invokeMethodActivitySettings.Conditions != null && invokeMethodActivitySettings.Conditions.Any())
			{
				foreach (Conditional condition in invokeMethodActivitySettings.Conditions)
				{
					Conditions.Add(new Conditional(condition));
				}
			}
		}
	}
 }

/*
 * Holds an execute-script activity's script settings and its conditions. The parameterless
 * constructor creates both. The copy constructor copies PlatformScript through ScriptSettings'
 * copy constructor and each condition through Conditional's.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.script;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class ExecuteScriptActivitySettings : ActivitySettings
	{
		private ScriptSettings _platformScript;	
		private List<Conditional> _conditions;	

		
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

		public ExecuteScriptActivitySettings()
		{
			PlatformScript = new ScriptSettings();
			Conditions = new List<Conditional>();
		}

		/// <summary>
		/// Clone Execute Script activity
		/// </summary>
		public ExecuteScriptActivitySettings(ExecuteScriptActivitySettings executeScriptActivitySettings)
		{
			// A null source PlatformScript leaves the clone's null, whereas a default-constructed
			// instance always has one; the source itself must not be null.
			if (executeScriptActivitySettings.PlatformScript != null)
			{
				PlatformScript = new ScriptSettings(executeScriptActivitySettings.PlatformScript);
			}

			Conditions = new List<Conditional>();
			if (executeScriptActivitySettings.Conditions != null && executeScriptActivitySettings.Conditions.Any())
			{
				foreach (Conditional condition in executeScriptActivitySettings.Conditions)
				{
					Conditions.Add(new Conditional(condition));
				}
			}

		}
	}
 }

/*
 * Holds the configuration of a step-transition activity: the When conditions, source and target
 * strings, a transition type, class and method names, an exit flag and a participant-mode
 * override. The parameterless constructor sets ExitCurrentStep to true and creates an empty When
 * list. The copy constructor copies each scalar and rebuilds each condition through Conditional's
 * copy constructor.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.common;
 
 namespace alnevan.galnelio.workflow.activity
{ 	
	public class StepTransitionActivitySettings : ActivitySettings
	{
		private List<Conditional> _when;	
		private string _source;	
		private string _target;	
		private StepTransitionActivityType _stepTransitionActivityType;	
		private string _className;	
		private string _methodName;	
		private bool _exitCurrentStep;	
		private BooleanType _overrideParticipantMode;	

		
		public List<Conditional> When
		{
			get { return _when; }
			set { _when = value; }
		}
		public string Source
		{
			get { return _source; }
			set { _source = value; }
		}
		public string Target
		{
			get { return _target; }
			set { _target = value; }
		}
		public StepTransitionActivityType StepTransitionActivityType
		{
			get { return _stepTransitionActivityType; }
			set { _stepTransitionActivityType = value; }
		}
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
		public bool ExitCurrentStep
		{
			get { return _exitCurrentStep; }
			set { _exitCurrentStep = value; }
		}
		public BooleanType OverrideParticipantMode
		{
			get { return _overrideParticipantMode; }
			set { _overrideParticipantMode = value; }
		}

		/// <summary>
		/// ExitCurrentStep starts true rather than the bool default of false; the strings stay null
		/// and the other fields keep their type defaults.
		/// </summary>
		public StepTransitionActivitySettings()
		{
			ExitCurrentStep = true;
			When = new List<Conditional>();
		}

		/// <summary>
		/// Clone Step Transition activity
		/// </summary>
		public StepTransitionActivitySettings(StepTransitionActivitySettings stepTransitionActivitySettings)
		{
			// The source must not be null. Its ExitCurrentStep is copied as is, so a clone of an
			// instance set to false stays false instead of reverting to the constructor's true.
			Source = stepTransitionActivitySettings.Source;
			Target = stepTransitionActivitySettings.Target;
			ClassName = stepTransitionActivitySettings.ClassName;
			MethodName = stepTransitionActivitySettings.MethodName;
			OverrideParticipantMode = stepTransitionActivitySettings.OverrideParticipantMode;
			StepTransitionActivityType = stepTransitionActivitySettings.StepTransitionActivityType;
			ExitCurrentStep = stepTransitionActivitySettings.ExitCurrentStep;

			When = new List<Conditional>();
			if (stepTransitionActivitySettings.When != null && stepTransitionActivitySettings.When.Any())
			{
				foreach (Conditional condition in stepTransitionActivitySettings.When)
				{
					When.Add(new Conditional(condition));
				}
			}
		}
	}
 }

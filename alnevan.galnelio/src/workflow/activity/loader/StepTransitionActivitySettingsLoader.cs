/*
 * Reads and writes step-transition settings against their XML element: source and target, the
 * activity type, the class and method names, the ExitCurrentStep flag, the participant-mode
 * override and an optional "When" condition list. Reading and writing pass the same default for
 * each typed value (StepTransitionActivityType.Default, true and BooleanType.Default), so these
 * three stay paired between createFromXml and createXml.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Maps step-transition step settings, with their optional "When" conditions, to and from a
    /// "StepTransitionSettings" element.
    /// </summary>
    public class StepTransitionActivitySettingsLoader : LoaderBase<StepTransitionActivitySettings>
    {
        public StepTransitionActivitySettingsLoader()
            : base(ActivitySettingsXml.StepTransitionSettings, ActivitySettingsXml.StepTransitionSettings)
        {
        }

        protected override void createFromXml(XElement stepTransitionXml, StepTransitionActivitySettings stepTransition)
        {
            stepTransition.Source = stepTransitionXml.GetString(ActivitySettingsXml.Source);
            stepTransition.Target = stepTransitionXml.GetString(ActivitySettingsXml.Target);
            // The enum is read with StepTransitionActivityType.Default as its default, the same
            // value createXml passes when writing it.
            stepTransition.StepTransitionActivityType = stepTransitionXml.GetEnum(ActivitySettingsXml.StepTransitionActivityType, StepTransitionActivityType.Default);
            stepTransition.ClassName = stepTransitionXml.GetString(ActivitySettingsXml.ClassName);
            stepTransition.MethodName = stepTransitionXml.GetString(ActivitySettingsXml.MethodName);
            // A missing ExitCurrentStep reads as true, the value a new settings object starts with.
            stepTransition.ExitCurrentStep = stepTransitionXml.GetBool(ActivitySettingsXml.ExitCurrentStep, true);
            // This is read as a BooleanType enum with BooleanType.Default as its default, not as a
            // bool like ExitCurrentStep.
            stepTransition.OverrideParticipantMode = stepTransitionXml.GetEnum(ActivitySettingsXml.OverrideParticipantMode, BooleanType.Default);

            var whenXml = stepTransitionXml.Element("When");
            // When is set only if the child exists; without it, the property keeps its prior
            // value.
            if (whenXml != null)
            {
                stepTransition.When = new ConditionalLoader().CreateListFromXml(whenXml);
            }
        }

        protected override void createXml(StepTransitionActivitySettings stepTransition, XElement stepTransitionXml)
        {
            stepTransitionXml.SetValue(ActivitySettingsXml.Source, stepTransition.Source);
            stepTransitionXml.SetValue(ActivitySettingsXml.Target, stepTransition.Target);
            stepTransitionXml.SetValue(ActivitySettingsXml.StepTransitionActivityType, stepTransition.StepTransitionActivityType, StepTransitionActivityType.Default);
            stepTransitionXml.SetValue(ActivitySettingsXml.ClassName, stepTransition.ClassName);
            stepTransitionXml.SetValue(ActivitySettingsXml.MethodName, stepTransition.MethodName);
            // Passes true, the same default the read side uses.
            stepTransitionXml.SetValue(ActivitySettingsXml.ExitCurrentStep, stepTransition.ExitCurrentStep, true);
            stepTransitionXml.SetValue(ActivitySettingsXml.OverrideParticipantMode, stepTransition.OverrideParticipantMode, BooleanType.Default);

            // A null or empty When list writes no element, matching the read side, which then
            // leaves When untouched.
            if (stepTransition.When != null && stepTransition.When.Any())
            {
                stepTransitionXml.Add(new ConditionalLoader().CreateXmlFromList(stepTransition.When, "When"));
            }
        }
    }
}

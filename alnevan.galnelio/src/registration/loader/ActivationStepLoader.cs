/*
 * Reads and writes one step of an activation: its ids, name, start and optional end time, and
 * status text. EndTime is the only optional field. It is guarded by a presence check on read and a
 * HasValue check on write, so a step that has not ended round-trips without an end time.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.registration.loader
{
    public class ActivationStepLoader : LoaderBase<ActivationStep>
    {
        public ActivationStepLoader()
            : base(Xml.Step, Xml.Steps)
        {
        }

        protected override void createFromXml(XElement activationStepXml,
                                              ActivationStep activationStep)
        {
            activationStep.Id = activationStepXml.GetLong(Xml.Id);
            activationStep.ActivationId = activationStepXml.GetLong(Xml.ActivationId);
            activationStep.StepName = activationStepXml.GetString(Xml.StepName);
            // StartTime is read unconditionally, unlike EndTime below.
            activationStep.StartTime = activationStepXml.GetDateTime(Xml.StartTime);
            // EndTime is read only when the presence check on the element passes, and otherwise it
            // is not assigned. For example, a step saved with StartTime set and EndTime null has
            // no EndTime element, so reading it back skips this branch.
            if (activationStepXml.HasValue(Xml.EndTime))
            {
                activationStep.EndTime = activationStepXml.GetDateTime(Xml.EndTime);
            }
            activationStep.Status = activationStepXml.GetString(Xml.Status);
            activationStep.StatusMessage = activationStepXml.GetString(Xml.StatusMessage);
        }

        protected override void createXml(ActivationStep activationStep,
                                          XElement activationStepXml)
        {
            activationStepXml.SetValue(Xml.Id, activationStep.Id);
            activationStepXml.SetValue(Xml.ActivationId, activationStep.ActivationId);
            activationStepXml.SetValue(Xml.StepName, activationStep.StepName);
            activationStepXml.SetValue(Xml.StartTime, activationStep.StartTime);
            // A null EndTime is left out rather than written empty, which is the case that the
            // presence check in createFromXml expects.
            if (activationStep.EndTime.HasValue)
            {
                activationStepXml.SetValue(Xml.EndTime, activationStep.EndTime.Value);    
            }
            activationStepXml.SetValue(Xml.Status, activationStep.Status);
            activationStepXml.SetValue(Xml.StatusMessage, activationStep.StatusMessage);
        }

        /// <summary>
        /// Step and Steps are the names passed to the base constructor. Steps is also the wrapper
        /// name ActivationLoader uses for its list of steps.
        /// </summary>
        public static class Xml
        {
            public const string Step = "Step";
            public const string Steps = "Steps";
            public const string Id = "Id";
            public const string ActivationId = "ActivationId";
            public const string StepName = "StepName";
            public const string StartTime = "StartTime";
            public const string EndTime = "EndTime";
            public const string Status = "Status";
            public const string StatusMessage = "StatusMessage";
        }
    }
}

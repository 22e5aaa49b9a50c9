/*
 * Converts a WorkflowStep (an entity key, a step definition and the name of the previous step) to
 * and from a "Step" element. Unlike the other loaders in this folder, Key and the nested Step are
 * read without a presence check. When either child is missing, null goes straight to
 * EntityKeyLoader or WorkflowStepDefLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowStepLoader : LoaderBase<WorkflowStep>
    {
        public WorkflowStepLoader()
            : 
                base("Step",
                     "Steps")
        {
            
        }

        protected override void createFromXml(XElement workflowStepXml,
                                              WorkflowStep workflowStep)
        {
            var keyXml 
                = workflowStepXml.Element("Key");

            workflowStep.Key 
                = new EntityKeyLoader().CreateFromXml(keyXml);
 
            // The nested definition is a child named "Step" inside this "Step" element. createXml
            // writes it with WorkflowStepDefLoader's own element name.
            var stepXml
                = workflowStepXml.Element("Step");

            workflowStep.StepDefinition 
                = new WorkflowStepDefLoader().CreateFromXml(stepXml);

            workflowStep.PreviousStepName
                = workflowStepXml.GetString("PreviousStepName");
        }

        protected override void createXml(WorkflowStep workflowStep, 
                                          XElement workflowStepXml)
        {
            // Key and StepDefinition are written even when null, and EntityKeyLoader and
            // WorkflowStepDefLoader decide what a null value produces.
            workflowStepXml
                .Add(new EntityKeyLoader()
                         .CreateXml(workflowStep.Key));

            workflowStepXml
                .Add(new WorkflowStepDefLoader().CreateXml(workflowStep.StepDefinition));

            workflowStepXml
                .SetValue("PreviousStepName",
                          workflowStep.PreviousStepName);
        }
    }
}

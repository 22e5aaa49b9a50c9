/*
 * Converts a TargetAction to and from XML; only its Action is carried.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.action.loader
{
    public class TargetActionLoader
    {
        public TargetAction CreateFromXml (XElement targetActionXml)
        {
            TargetAction targetAction = new TargetAction ();

            ActionLoader actionLoader = new ActionLoader ();
            // Reading accepts either the Ref shorthand or a full child element named Action, and
            // yields an empty Action when neither is present.
            targetAction.Action = actionLoader.CreateFromParentXml (targetActionXml, "Action");

            return targetAction;
        }

        public XElement CreateXml (TargetAction targetAction)
        {
            XElement root = new XElement("TargetAction");
            
            ActionLoader actionLoader = new ActionLoader ();
            // Writing skips a null Action and otherwise always uses the full form, never the Ref
            // shorthand.
            if (targetAction.Action != null)
            {
                root.Add (actionLoader.CreateXml (targetAction.Action));
            }

            return root;
        }
    }
}

using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// A named row layout of a data sheet, with the controls of one row.
    /// </summary>
    public class RowTemplate
    {
        public RowTemplate()
        {
            Controls = new List<Control>();
        }

        /// <summary>
        /// The controls are copied one by one, so the copy shares no control with the source.
        /// </summary>
        public RowTemplate(RowTemplate rowTemplate)
        {
            Name = rowTemplate.Name;
            IsEditable = rowTemplate.IsEditable;
            Controls = new List<Control>();
            if (rowTemplate.Controls != null)
            {
                foreach (Control control in rowTemplate.Controls)
                {
                    Controls.Add(new Control(control));
                }
            }
        }

        public string Name { get; set; }

        public bool IsEditable { get; set; }

        public List<Control> Controls { get; set; }
    }
}

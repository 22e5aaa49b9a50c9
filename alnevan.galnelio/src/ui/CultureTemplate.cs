/*
 * Pairs a culture code with the controls for that culture; the two-argument constructor stores the
 * given list by reference, without copying it.
 */
namespace alnevan.galnelio.ui
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;

    public class CultureTemplate
    {
        public CultureTemplate()
        {
        }

        public CultureTemplate(string code, List<Control> controls)
        {
            Code = code;
            Controls = controls;
        }

        public string Code { get; set; }
        public List<Control> Controls { get; set; }
    }
}

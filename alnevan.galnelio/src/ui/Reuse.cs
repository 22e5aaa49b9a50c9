using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// When an open view may be reused instead of opening a new one: the mode, the conditions
    /// and the parameters to match.
    /// </summary>
    public class Reuse
    {
        public Reuse()
        {
            When = new List<Conditional>();
            Parameters = new ParameterCollection();
        }

        public Reuse(Reuse reuse)
        {
            Mode = reuse.Mode;
            When = new List<Conditional>();
            if (reuse.When != null)
            {
                foreach (Conditional conditional in reuse.When)
                {
                    When.Add(new Conditional(conditional));
                }
            }
            Parameters = reuse.Parameters != null
                ? new ParameterCollection(reuse.Parameters)
                : new ParameterCollection();
        }

        public ReuseMode Mode { get; set; }

        public List<Conditional> When { get; set; }

        public ParameterCollection Parameters { get; set; }
    }
}

using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Colours and font for a control, or a reference to a named style. VisibleWhen limits where
    /// the style applies.
    /// </summary>
    [Loader(typeof(StyleLoader))]
    public class Style
    {
        /// <summary>
        /// Font and VisibleWhen start out non-null, so the loader can write them without a check.
        /// </summary>
        public Style()
        {
            Font = new Font();
            VisibleWhen = new List<Conditional>();
        }

        public Style(Style style)
        {
            Ref = style.Ref;
            Name = style.Name;
            TargetControlType = style.TargetControlType;
            Foreground = style.Foreground;
            Background = style.Background;
            Font = style.Font != null ? new Font(style.Font) : new Font();
            VisibleWhen = new List<Conditional>();
            if (style.VisibleWhen != null)
            {
                foreach (Conditional conditional in style.VisibleWhen)
                {
                    VisibleWhen.Add(new Conditional(conditional));
                }
            }
        }

        public string Ref { get; set; }

        public string Name { get; set; }

        public string TargetControlType { get; set; }

        public string Foreground { get; set; }

        public string Background { get; set; }

        public Font Font { get; set; }

        public List<Conditional> VisibleWhen { get; set; }
    }
}

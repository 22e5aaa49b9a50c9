/*
 * A title text that is also an app resource; the copy constructor passes the source to
 * AppResourceBase's copy constructor for the shared part and copies Text and each Where condition
 * itself.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// A view title text, shown where its Where conditions hold.
    /// </summary>
    public class Title : AppResourceBase
    {
        public Title()
        {
            Where = new List<Conditional>();
        }

        public Title(Title title)
            : base(title)
        {
            Text = title.Text;
            Where = new List<Conditional>();
            // A null Where on the source gives an empty list, as the parameterless constructor
            // does.
            if (title.Where != null)
            {
                foreach (Conditional conditional in title.Where)
                {
                    Where.Add(new Conditional(conditional));
                }
            }
        }

        public string Text { get; set; }

        public List<Conditional> Where { get; set; }
    }
}

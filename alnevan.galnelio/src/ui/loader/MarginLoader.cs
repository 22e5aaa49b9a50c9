using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model transformation - XAML, as defined by the <see cref="Margin"/> class.
    /// </summary>
    public class MarginLoader
    {
        /// <summary>
        /// Create a Margin object <see cref="Margin"/> from its Xml node representation (<see cref="Margin"/>).
        /// </summary>
        /// <param name="parentXml">Margin Xml node</param>
        /// <returns>Margin model</returns>
        public Margin CreateFromParentXml(XElement parentXml)
        {
            var marginString = parentXml.GetString("Margin");
            var margin = new Margin();

            if (!string.IsNullOrEmpty(marginString))
            {
                // Space-separated values are split on single spaces, so doubled spaces make extra
                // empty entries and change the count; counts other than 2 or 4 leave all four
                // sides at 0.
                if (marginString.Contains(" "))
                {
                    // get all values
                    var values = marginString.Split(' ');
                    if (values.Length == 2)
                    {
                        // Left / Right = values[0], Top / Bottom = values[1]
                        var i = 0;
                        int.TryParse(values[0], out i);
                        margin.Left = margin.Right = i;

                        var j = 0;
                        int.TryParse(values[1], out j);
                        margin.Top = margin.Bottom = j;
                    }

                    else if (values.Length == 4)
                    {
                        // Four values are in the order Left, Top, Right, Bottom: "1 2 3 4" gives
                        // Left=1, Top=2, Right=3, Bottom=4.
                        var i = 0;
                        var j = 0;
                        var k = 0;
                        var l = 0;
                        // TryParse sets the value to 0 when it fails, so a value that is not a
                        // number becomes 0 instead of throwing.
                        int.TryParse(values[0], out i);
                        int.TryParse(values[1], out j);
                        int.TryParse(values[2], out k);
                        int.TryParse(values[3], out l);

                        margin.Left = i;
                        margin.Top = j;
                        margin.Right = k;
                        margin.Bottom = l;
                    }
                }
                else
                {
                    var margins = 0;
                    // A single value applies to all sides: "8" gives 8 on each.
                    int.TryParse(marginString, out margins);

                    margin.Left = margin.Right = margin.Top = margin.Bottom = margins;
                }
            }

            return margin;
        }

        /// <summary>
        /// Set the parent xml and element from its model representation (<see cref="Margin"/>).
        /// </summary>
        /// <param name="parentXml">Parent Xml element.</param>
        /// <param name="margin">margin model</param>
        public void SetParentXml(XElement parentXml, Margin margin)
        {
            // The four-value form is always written, so "5 10" read in comes back out as "5 10 5
            // 10".
            string marginString = string.Format("{0} {1} {2} {3}", margin.Left, margin.Top, margin.Right, margin.Bottom);

            parentXml.SetValue("Margin", marginString);
        }
    }
}

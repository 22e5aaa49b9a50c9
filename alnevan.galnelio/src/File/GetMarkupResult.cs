/*
 * Pairs one file markup with its markup items. The constructor starts Items as an empty list and
 * leaves Markup null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.file
{
    public class GetMarkupResult
    {
        public FileMarkup          Markup { get; set; }
        public List<FileMarkupItem> Items { get; set; }

        public GetMarkupResult() { Items = new List<FileMarkupItem>(); }
    }
}

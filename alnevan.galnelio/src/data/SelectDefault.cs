/*
 * Holds one SourcePath string for a default data source; the copy constructor carries that path
 * into a new instance.
 */
using System;

namespace alnevan.galnelio.data
{
    public class SelectDefault
    {
        private string _sourcePath;

        public String SourcePath
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

        public SelectDefault() { }

        public SelectDefault(SelectDefault selectDefault)
        {
            SourcePath = selectDefault.SourcePath;
        }
    }

}

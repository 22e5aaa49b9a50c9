using System;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Immutable outside subclasses: state, path and description are fixed by the constructor and
    /// only a derived type can change them afterwards.
    /// </summary>
    public class CompositePdfItem
    {
        /// <summary>
        /// Gets or sets the state of the file.
        /// </summary>
        /// <value>The state.</value>
        public CompositePdfItemState State { get; protected set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        public String FilePath { get; protected set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public String Description { get; protected set; }

        public CompositePdfItem(CompositePdfItemState state, String filePath, String description)
        {
            State = state;
            FilePath = filePath;
            Description = description;
        }
    }
}

/*
 * Holds column definitions for data views: a ColumnDef carries a name, label, Control and print
 * settings. Both classes have copy constructors that build new nested objects rather than reusing
 * the source's.
 */
using alnevan.galnelio.ui;
namespace alnevan.galnelio.dataview
{
    public class ColumnDef
    {
        private Control _control;
        private string _label;
        private string _name;
        private ColumnDefPrintSettings _printSettings;

        /// <summary>
        /// A new ColumnDef starts with non-null Control and PrintSettings.
        /// </summary>
        public ColumnDef()
        {
            Control = new Control();
            PrintSettings = new ColumnDefPrintSettings();
        }

        /// <summary>
        /// Label and Name are assigned directly; only the Control and the print settings become new
        /// objects.
        /// </summary>
        public ColumnDef(ColumnDef columnDef)
        {
            Label = columnDef.Label;
            Name = columnDef.Name;
            // A null Control in the source stays null in the copy.
            if (columnDef.Control != null)
            {
                Control = new Control(columnDef.Control);
            }
            // This is called whatever the source holds, so columnDef.PrintSettings must not be
            // null, since the copy constructor reads its properties directly.
            PrintSettings = new ColumnDefPrintSettings(columnDef.PrintSettings);
        }

        public Control Control
        {
            get { return _control; }
            set { _control = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ColumnDefPrintSettings PrintSettings
        {
            get { return _printSettings; }
            set { _printSettings = value; }
        }
    }

    public class ColumnDefPrintSettings
    {

        private string _printPath;
        private bool _includeHasEntities;
        private bool _useFormat;

        public ColumnDefPrintSettings()
        {

        }

        /// <summary>
        /// Copies the path and both flags; the path string is the same reference, and the booleans
        /// are values.
        /// </summary>
        public ColumnDefPrintSettings(ColumnDefPrintSettings columnDef)
        {
            PrintPath = columnDef.PrintPath;
            IncludeHasEntities = columnDef.IncludeHasEntities;
            UseFormat = columnDef.UseFormat;
        }

        public string PrintPath
        {
            get { return _printPath; }
            set { _printPath = value; }
        }

        public bool IncludeHasEntities
        {
            get { return _includeHasEntities; }
            set { _includeHasEntities = value; }
        }

        public bool UseFormat
        {
            get { return _useFormat; }
            set { _useFormat = value; }
        }
    }
}

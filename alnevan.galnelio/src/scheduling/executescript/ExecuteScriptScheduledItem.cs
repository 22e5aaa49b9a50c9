/*
 * A ScheduledItem that carries a script name and a parameter collection. The default constructor
 * starts with an empty collection and the entity definition from ExecuteScriptEntityDef. The copy
 * constructor passes copyKeys to the base, copies the name, and builds a new Parameter for each
 * source parameter, so the two items do not share one list.
 */
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.scheduling.executescript
{
    public class ExecuteScriptScheduledItem : ScheduledItem
    {
        //****** Private Members
        private string _scriptName;
        private ParameterCollection _parameters;

        public string ScriptName
        {
            get { return _scriptName; }
            set { _scriptName = value; }
        }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        //****** Constructors

        //Default Constructor
        public ExecuteScriptScheduledItem()
            : base()
        {
            this.Parameters = new ParameterCollection();
            this.EntityDef = ExecuteScriptEntityDef.ExecuteScriptScheduledItem;
        }

        //Copy Constructor
        public ExecuteScriptScheduledItem(ExecuteScriptScheduledItem executeScriptScheduledItem, bool copyKeys)
            : base (executeScriptScheduledItem, copyKeys)
        {
            this.ScriptName = executeScriptScheduledItem.ScriptName;

            // A new collection is always created, so a source whose Parameters is null yields an
            // empty collection rather than null.
            this.Parameters = new ParameterCollection();
            if (executeScriptScheduledItem.Parameters != null)
            {
                foreach (Parameter parameter in executeScriptScheduledItem.Parameters)
                {
                    this.Parameters.Add(new Parameter(parameter));
                }
            }
        }
    }
}

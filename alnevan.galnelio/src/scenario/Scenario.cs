using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript;

namespace alnevan.galnelio.scenario
{
    /// <summary>
    /// An app resource holding a block script and a display label.
    /// </summary>
    public class Scenario : AppResourceBase
    {
        //****** Private Members

        private BlockScript _blockScript;
        private string _label;

        //****** Constructors

        //default Constructor
        public Scenario()
        {

        }//eof constructor

        //Copy Constructor
        public Scenario(Scenario scenario)
            : base(scenario)
        {
            // The block script is copied into a new object so the two scenarios do not share one;
            // a null source leaves it null.
            if (scenario.BlockScript!= null)
            {
                BlockScript = new BlockScript(scenario.BlockScript);
            }
            Label = scenario.Label;
        }

        /// <summary>
        /// This is the block script that will be executed
        /// </summary>
        public BlockScript BlockScript
        {
            get { return _blockScript; }
            set { _blockScript = value; }
        }

        /// <summary>
        /// This is the displayable text name for the scenario
        /// eg "Change Design Scenario"
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
    }//eof Class
}//eof namespace

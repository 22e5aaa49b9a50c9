/*
 * Holds a compiled script as a named body with a debug flag, a timeout and a list of named
 * positions, each position giving an offset and a length. Both types are plain mutable holders
 * whose copy constructors take over the source's values. The script copy keeps the source's
 * Positions list object rather than building a new one.
 */
namespace alnevan.galnelio.script
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Plain holder for one named position; nothing ties Offset and Length to each other or to a
    /// script body, so negative or out-of-range values are kept as given.
    /// </summary>
    public class CompiledScriptPosition
    {
        #region Fields

        private string _name;

        private int _offset;

        private int _length;

        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public int Offset
        {
            get
            {
                return this._offset;
            }
            set
            {
                this._offset = value;
            }
        }

        public int Length
        {
            get
            {
                return this._length;
            }
            set
            {
                this._length = value;
            }
        }

        #endregion

        #region Constructors

        public CompiledScriptPosition()
        {
        }

        /// <summary>
        /// Copies all three values, and because they are a string and two ints, later changes to
        /// the source do not reach the copy; a null argument throws NullReferenceException.
        /// </summary>
        public CompiledScriptPosition(CompiledScriptPosition compiledScriptPosition)
        {
            this.Name = compiledScriptPosition.Name;
            this.Offset = compiledScriptPosition.Offset;
            this.Length = compiledScriptPosition.Length;
        }
        #endregion
    }

    public class CompiledScript
    {
        #region Fields

        private string _name;

        private string _body;

        private bool _debug;

        private int _timeout;

        private List<CompiledScriptPosition> _positions;

        #endregion

        #region Propreties

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string Body
        {
            get
            {
                return this._body;
            }
            set
            {
                this._body = value;
            }
        }

        public bool Debug
        {
            get
            {
                return this._debug;
            }
            set
            {
                this._debug = value;
            }
        }

        public int Timeout
        {
            get
            {
                return this._timeout;
            }
            set
            {
                this._timeout = value;
            }
        }

        public List<CompiledScriptPosition> Positions
        {
            get
            {
                return this._positions;
            }
            set
            {
                this._positions = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with an empty list so callers can add positions at once; Name and Body stay null
        /// and Debug and Timeout keep their defaults until set.
        /// </summary>
        public CompiledScript()
        {
            this.Positions = new List<CompiledScriptPosition>();
        }

        public CompiledScript(CompiledScript compiledScript)
        {
            this.Name = compiledScript.Name;
            this.Body = compiledScript.Body;
            this.Debug = compiledScript.Debug;
            this.Timeout = compiledScript.Timeout;
            // Assigns the same list reference, so positions added or removed through either script
            // show up in both, and the position objects inside are shared too.
            this.Positions = compiledScript.Positions;
        }
        #endregion
    }
}

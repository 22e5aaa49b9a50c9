using System.Collections.Generic;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     Inflows and inflow definitions are broken down into sources. Data in a source uses a single entitydef, and every attribute in the source is checked and validated.
    /// </summary>
    public class SourceDef
    {
        #region > Class Properties <
        /// <summary>
        /// Backing fields for the source name and its attribute definitions.
        /// </summary>
        string _name;
        List<SourceDefAttribute> _attributes;
        /// <summary>
        ///     The name of the source.
        /// </summary>
        public string Name { get { return this._name; } set { this._name = value; } }
        /// <summary>
        ///     A source definition defines one or more attributes to perform validation for within a set.
        /// </summary>
        public List<SourceDefAttribute> Attributes { get { return this._attributes; } set { this._attributes = value; } }
        #endregion

        #region > Class Methods <
        /// <summary>
        /// Attributes starts empty rather than null.
        /// </summary>
        public SourceDef() { this.Attributes = new List<SourceDefAttribute>(); }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public SourceDef(SourceDef setDef)
        {
            this.Name = setDef.Name;
            // A new list is always made, and each attribute is copied, so editing the copy leaves
            // the original unchanged; a null list becomes empty.
            this.Attributes = new List<SourceDefAttribute>();
            if (setDef.Attributes != null)
                foreach (var attribute in setDef.Attributes)
                    this.Attributes.Add(new SourceDefAttribute(attribute));
        }
        #endregion
    }
}

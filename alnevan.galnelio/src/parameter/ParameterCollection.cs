/*
 * Stores Parameter objects keyed by their Name, so a name appears at most once and a later Add
 * with the same name replaces the earlier entry. The string indexer, GetParameterValue and
 * SetParameterValue work on Value only, while Merge and MergeIfEmpty add deep copies taken from
 * another collection. Enumeration, ToString and CopyTo all walk the dictionary's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;

namespace alnevan.galnelio.parameter
{
    [DataContract]
    [Loader(typeof(ParameterCollectionLoader))]
    public class ParameterCollection : IEnumerable<Parameter>, ICollection<Parameter>
    {
        // PERSISTED
        protected Dictionary<string, Parameter> _parameters;

        public int Count
        {
            get { return _parameters.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// A missing name reads as an empty string; writing a missing name creates the parameter.
        /// </summary>
        public string this[string parameterName]
        {
            get { return GetParameterValue(parameterName); }
            set { SetParameterValue(parameterName, value); }
        }

        public Parameter GetParameter(string name)
        {
            Parameter parameter;
            if (_parameters.TryGetValue(name, out parameter))
            {
                return parameter;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Because a missing name returns "", callers cannot tell a missing parameter from one
        /// whose value is empty.
        /// </summary>
        public string GetParameterValue(string name)
        {
            Parameter parameter;
            if (_parameters.TryGetValue(name, out parameter))
            {
                return parameter.Value;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// An existing parameter keeps its other fields and only Value changes; otherwise a new
        /// Parameter with constructor defaults is added. The instance is returned so callers such
        /// as SetParameterDateTime can set more fields on it.
        /// </summary>
        public Parameter SetParameterValue(string name, string value)
        {
            Parameter parameter;
            if (_parameters.TryGetValue(name, out parameter))
            {
                parameter.Value = value;
                return parameter;
            }
            else
            {
                Parameter addedParameter = new Parameter()
                {
                    Name = name,
                    Value = value,
                };
                this.Add(addedParameter);
                return addedParameter;
            }
        }

        /// <summary>
        /// The text in Value comes from DateTime.ToString() and so follows the current culture,
        /// while ValueDateTime keeps the exact value.
        /// </summary>
        public Parameter SetParameterDateTime(string name, DateTime dateTime)
        {
            Parameter parameter = SetParameterValue(name, dateTime.ToString());
            parameter.ValueDateTime = dateTime;
            parameter.DataType = EntityAttributeDataType.DateTime;
            return parameter;
        }

        public bool HasParameter(string name)
        {
            return _parameters.ContainsKey(name);
        }

        /// <summary>
        /// Each accepted source parameter is deep-copied and replaces the whole target entry, not
        /// just its Value. Example: target {a=1}, source {a=2, b=3}: with overwrite false the
        /// result is {a=1, b=3}; with true it is {a=2, b=3}.
        /// </summary>
        public void Merge(ParameterCollection source, Boolean overwriteExistingTargetValues)
        {
            foreach (Parameter sourceParameter in source)
            {
                if (!this.HasParameter(sourceParameter.Name) || overwriteExistingTargetValues)
                {
                    this.Add(new Parameter(sourceParameter));
                }
            }
        }

        /// <summary>
        /// An existing target entry is replaced only when its Value is null or empty. Example:
        /// target {a=""} and source {a=5} gives {a=5}, while target {a=1} stays {a=1}.
        /// </summary>
        public void MergeIfEmpty(ParameterCollection source)
        {
            foreach (Parameter sourceParameter in source)
            {
                if (!this.HasParameter(sourceParameter.Name) || string.IsNullOrEmpty(this._parameters[sourceParameter.Name].Value))
                {
                    this.Add(new Parameter(sourceParameter));
                }
            }
        }

        /// <summary>
        /// Checks only the source's names against this collection. Extra names here are ignored
        /// unless keyCountsMustMatch is set, and a source value of "" matches a missing name here.
        /// Example: this {a=1, b=2} and source {a=1} gives true without the count check and false
        /// with it.
        /// </summary>
        public bool HasIdenticalParameterTo(ParameterCollection source, bool keyCountsMustMatch)
        {
            if (keyCountsMustMatch && this.Count != source.Count)
            {
                return false;
            }

            foreach (Parameter sourceParameter in source)
            {
                string sourceValue = sourceParameter.Value;
                string targetValue = this.GetParameterValue(sourceParameter.Name);

                if (sourceValue != targetValue)
                {
                    return false;
                }
            }

            return true;
        }

        #region Constructors

        public ParameterCollection()
        {
            _parameters = new Dictionary<string, Parameter>();
        }

        /// <summary>
        /// The cast sends the call to the IEnumerable constructor, which deep-copies every
        /// parameter.
        /// </summary>
        public ParameterCollection(ParameterCollection parameterCollection) :
            this((IEnumerable<Parameter>)parameterCollection)
        {
        }

        public ParameterCollection(IEnumerable<Parameter> parameters)
        {
            _parameters = new Dictionary<string, Parameter>();

            foreach (Parameter parameter in parameters)
            {
                this.Add(new Parameter(parameter));
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Uses the indexer, not Dictionary.Add, so a duplicate name overwrites the old entry
        /// instead of throwing.
        /// </summary>
        public virtual void Add(Parameter parameter)
        {
            _parameters[parameter.Name] = parameter;
        }

        public bool Remove(string parameterName)
        {
            return _parameters.Remove(parameterName);
        }

        /// <summary>
        /// Matches by Name only, so it removes whatever parameter is stored under that name, even
        /// if it is a different instance.
        /// </summary>
        public virtual bool Remove(Parameter parameter)
        {
            return _parameters.Remove(parameter.Name);
        }

        public virtual void Clear()
        {
            _parameters.Clear();
        }

        public IEnumerator<Parameter> GetEnumerator()
        {
            return _parameters.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Produces "name|value" pairs joined by commas, for example "a|1,b|2", without escaping
        /// either character.
        /// </summary>
        public override String ToString()
        {
            StringBuilder parametersList = new StringBuilder();
            foreach (Parameter parameter in this)
            {
                if (parametersList.Length > 0)
                {
                    parametersList.Append(",");
                }
                parametersList.Append(parameter.Name + "|" + parameter.Value);
            }
            return parametersList.ToString();
        }

        /// <summary>
        /// Membership is decided by Name alone, matching how Remove(Parameter) works.
        /// </summary>
        public bool Contains(Parameter item)
        {
            return _parameters.ContainsKey(item.Name);
        }

        public void CopyTo(Parameter[] array, int arrayIndex)
        {
            _parameters.Values.CopyTo(array, arrayIndex);
        }

        #endregion
    }
}

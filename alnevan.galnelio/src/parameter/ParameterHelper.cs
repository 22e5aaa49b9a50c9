/*
 * Converts between "name=value;name=value" text and a ParameterCollection, and also builds a
 * collection from an array of alternating names and values. Parsing fills the collection through
 * SetParameterValue, so a repeated name keeps its last value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.parameter
{
    public static class ParameterHelper
    {
        /// <summary>
        /// Empty segments are skipped and each segment is split at its first '='. A segment with no
        /// '=', or one starting with '=', becomes a name with an empty value. Example:
        /// "a=1;;b;=c;d=x=y" gives a="1", b="", "=c"="", d="x=y".
        /// </summary>
        public static ParameterCollection CreateParameters(string parameters)
        {
            ParameterCollection parameterCollection = new ParameterCollection();

            if (!string.IsNullOrEmpty(parameters))
            {
                string[] keyValuePairs = parameters.Split(new char[] { ';' });

                foreach (string keyValuePair in keyValuePairs)
                {
                    if (!string.IsNullOrEmpty(keyValuePair))
                    {
                        int index = keyValuePair.IndexOf('=');

                        string name = keyValuePair;
                        string value = string.Empty;

                        if (index > 0)
                        {
                            name = keyValuePair.Substring(0, index);
                            value = keyValuePair.Substring(index + 1);
                        }

                        parameterCollection.SetParameterValue(name, value);
                    }
                }
            }

            return parameterCollection;
        }

        /// <summary>
        /// Reads names at even positions and values at odd positions. When the value is missing or
        /// null, the name is used as the value, and a null or empty name skips that pair. Example:
        /// ("a","1","b") gives a="1" and b="b".
        /// </summary>
        public static ParameterCollection CreateParameters(params string[] parameters)
        {
            ParameterCollection parameterCollection = new ParameterCollection();

            // If the parameters are key/value pairs
            for (int i = 0; i < parameters.Length; i += 2)
            {
                string parameterName = parameters[i] ?? string.Empty;
                string parameterValue = parameterName;
                if (!string.IsNullOrEmpty(parameterName))
                {
                    if (i < (parameters.Length - 1) && parameters[i + 1] != null)
                    {
                        parameterValue = parameters[i + 1];
                    }

                    parameterCollection.SetParameterValue(parameterName, parameterValue);
                }
            }
            return parameterCollection;
        }

        /// <summary>
        /// Joins pairs as "key=value" with ';' and does no escaping, so a key or value that
        /// contains ';' or '=' will not parse back the same way with CreateParameters.
        /// </summary>
        public static string CreateParameterString(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            StringBuilder parametersList = new StringBuilder();
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                if (parametersList.Length > 0)
                {
                    parametersList.Append(";");
                }
                parametersList.AppendFormat("{0}={1}", parameter.Key, parameter.Value);
            }
            return parametersList.ToString();
        }

        /// <summary>
        /// Same format as the key/value overload, walking the collection in its enumeration order.
        /// </summary>
        public static string CreateParameterString(ParameterCollection parameters)
        {
            StringBuilder parametersList = new StringBuilder();
            foreach (Parameter parameter in parameters)
            {
                if (parametersList.Length > 0)
                {
                    parametersList.Append(";");
                }
                parametersList.AppendFormat("{0}={1}", parameter.Name, parameter.Value);
            }
            return parametersList.ToString();
        }
    }
}

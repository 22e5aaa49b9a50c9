/*
 * Holds one bracketed token after parsing: its name, the parsed parameter dictionary, the raw
 * parameter text, the full source string and the token's span within it, plus an optional binding
 * handler. TokenHelper.GetParameterizedToken uses the seven-argument constructor and passes the
 * result to a ParameterizedReplaceTokenHandler, so tokens built there carry a null BindingHandler.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.token
{
    public class ParameterizedToken
    {
        public ParameterizedToken(string name, Dictionary<string, string> parameters, string parameterString, string source, int tokenStart, int tokenEnd, string sourceToken)
        {
            Name = name;
            Parameters = parameters;
            ParameterString = parameterString;
            Source = source;
            TokenStart = tokenStart;
            TokenEnd = tokenEnd;
            SourceToken = sourceToken;
        }

        /// <summary>
        /// Runs the seven-argument constructor first and then attaches the binding handler, so
        /// every other property is already set when BindingHandler is assigned.
        /// </summary>
        public ParameterizedToken (string name, Dictionary<string, string> parameters, string parameterString,
            string source, int tokenStart, int tokenEnd, string sourceToken, ParameterizedTokenBindingHandler bindingHandler)
            : this (name, parameters, parameterString, source, tokenStart, tokenEnd, sourceToken)
        {
            BindingHandler = bindingHandler;
        }

        public string Name { get; protected set; }
        public Dictionary<string, string> Parameters { get; protected set; }
        public string ParameterString { get; protected set; }
        public string SourceToken { get; protected set; }
        public string Source { get; protected set; }
        public int TokenStart { get; protected set; }
        public int TokenEnd { get; protected set; }
        public ParameterizedTokenBindingHandler BindingHandler 
        { 
            get { return _bindingHandler;} 
            set { _bindingHandler = value;}
        }

        private ParameterizedTokenBindingHandler _bindingHandler;
    }

    public abstract class TokenBindingContext
    {
        protected TokenBindingContext()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.token
{
    /// <summary>
    /// Finds bracketed tokens in text and replaces them in place, with optional backslash escaping
    /// and optional parameters.
    /// </summary>
    public class TokenHelper
    {
        private const string _escapeChar = "\\";
        private const char _comma = ',';
        private const char _equal = '=';
        private const char _doubleQuote = '"';
        private const char _doubleQuoteUnicode = '”';
        private const char _doubleQuoteUnicodeLeft = '“';

        /// <summary>
        /// Replaces a token in the source string with the value from replaceTokenHandler.
        /// </summary>
        /// <param name="source">Original string</param>
        /// <param name="replaceTokenHandler">A function for replacing the token string with a real value</param>
        /// <param name="allowEmptyTokenValues">When true, tokens for which the handler returns
        /// a null value will be removed from the string.  When false, it will remain in the string</param>
        /// <param name="checkForEscapedChars">When true, will check for any \ character that appears
        /// before with a token, indicating a token should not be replaced the value.</param>
        /// <param name="removedEscapedCharsInResult">When true, \ will be removed from the final result</param>
        /// <param name="tokenReplacementDictionary">If supplied, the </param>
        /// <returns></returns>
        public static string Replace(string source, ReplaceTokenHandler replaceTokenHandler,
            bool allowEmptyTokenValues = false, bool checkForEscapedChars = false, 
            bool removedEscapedCharsInResult = false, TokenReplacementDictionary tokenReplacementDictionary = null)
        {
            // Edits happen in place on the builder, so the loop re-reads Length on every pass and
            // moves i forward past each inserted value.
            StringBuilder replaced = new StringBuilder(source);
            StringBuilder tokenBuilder = new StringBuilder();

            bool openBracket = false;
            int tokenStart = 0; 
            // Track the characters as we go, so we can check for bracket escape
            string prevChar = string.Empty;
            for (int i=0; i<replaced.Length; i++)
            {
                char c = replaced[i];
                // When escape checks are on, a backslash directly before a bracket makes it
                // literal text.
                if(c == '[' && !isEscapeChar(checkForEscapedChars, prevChar))
                {
                    openBracket = true;
                    // A second '[' before any ']' restarts the token, so in "[a[b]" only "b" is
                    // looked up.
                    tokenStart = i;
                    tokenBuilder.Clear();
                }
                else if (c == ']' && !isEscapeChar(checkForEscapedChars, prevChar))
                {
                    if(!openBracket)
                    {
                        // A stray ']' is skipped without updating prevChar, so the character after
                        // it is checked against whatever came before the ']'.
                        continue;
                    }

                    openBracket = false;
                    int tokenEnd = i+1;
                    string tokenString = tokenBuilder.ToString();

                    string tokenValue = replaceTokenHandler(tokenString);

                    // When allowEmptyTokenValues is false, both null and "" leave the token in
                    // place. When it is true, only null leaves it; "" removes the token.
                    bool replace = (!allowEmptyTokenValues && !string.IsNullOrEmpty(tokenValue)) ||
                                   (allowEmptyTokenValues && tokenValue != null);

                    if(replace)
                    {
                        if (tokenReplacementDictionary != null)
                        {
                            // The key includes the brackets, e.g. "[UserName]".
                            string sourceToken = replaced.ToString(tokenStart, tokenEnd - tokenStart);
                            tokenReplacementDictionary[sourceToken] = tokenValue;
                        }

                        replaced.Remove(tokenStart, tokenEnd - tokenStart);
                        replaced.Insert(tokenStart, tokenValue);

                        // We need to bump the index by the number of characters in the replaced string extra
                        // so that we don't try to replace any [] within the inserted text.
                        // Essentially, the index should come out at the end of the replaced text
                        int replaceStartAdjust = (tokenValue.Length - tokenString.Length) - 2;
                        // This puts i on the last inserted character, so the loop's i++ lands just
                        // past it. For "[ab]" (tokenString length 2) replaced by "xyz": 3 - 2 - 2
                        // = -1, so i moves from the ']' at tokenStart+3 to tokenStart+2, the 'z'.
                        i += replaceStartAdjust;
                    }

                }
                else if(openBracket)
                {
                    tokenBuilder.Append(c);
                }

                // prevChar is the character as scanned, before any replacement, so a value that
                // ends in a backslash can escape a bracket that follows it.
                prevChar = c.ToString();  
            }

            if (removedEscapedCharsInResult)
            {
                // Every backslash is removed, including those that escaped nothing and those
                // inside inserted values.
                return replaced.Replace(_escapeChar, string.Empty).ToString();
            }

            return replaced.ToString();
        }

        public static string ParameterizedReplace(string source, ParameterizedReplaceTokenHandler parameterizedReplaceTokenHandler, 
            bool allowEmptyTokenValues = false, bool checkForEscapedChars = false, 
            bool removedEscapedCharsInResult = false, TokenReplacementDictionary tokenReplacementDictionary = null, 
            bool replaceNewLineWithHtmlBreak = false)
        {
            StringBuilder replaced = new StringBuilder(source);
            StringBuilder tokenBuilder = new StringBuilder();

            bool openBracket = false;
            int tokenStart = 0;
            // Track the characters as we go, so we can check for bracket escape
            string prevChar = string.Empty;
            for (int i = 0; i < replaced.Length; i++)
            {
                char c = replaced[i];
                // Newlines are only converted outside brackets. A "\r" is never converted on its
                // own, so the pair "\r\n" is replaced as a whole.
                if (!openBracket && replaceNewLineWithHtmlBreak && c == '\n')
                {                  
                    int startIndex = i;
                    int removeCount = 1;

                    // Check for \r\n, if prevChar is \r,
                    // we assume the \r has already been replaced by <br /> therefore
                    // we need to remove it (since we are removing the \n now)
                    if(prevChar == "\r")
                    {
                        startIndex = i - 1;
                        removeCount = 2;
                    }
      
                    replaced.Remove(startIndex, removeCount);
                    // Nothing moves i past the inserted break, so the scan continues inside "<br
                    // />" and prevChar ends up holding the pre-edit character. An unescaped "["
                    // after a break can then start a token at a shifted position.
                    replaced.Insert(startIndex, "<br />");
                }

                if (c == '[' && !isEscapeChar(checkForEscapedChars, prevChar))
                {
                    openBracket = true;
                    tokenStart = i;
                    tokenBuilder.Clear();
                }
                else if (c == ']' && !isEscapeChar(checkForEscapedChars, prevChar))
                {
                    if (!openBracket)
                    {
                        continue;
                    }

                    openBracket = false;
                    int tokenEnd = i + 1;
                    string tokenString = tokenBuilder.ToString();

                    // tokenStart and tokenEnd here are offsets in the edited builder, but
                    // SourceToken is cut from the original source, so after earlier replacements
                    // it can point at different text.
                    ParameterizedToken token = GetParameterizedToken(tokenString, source, tokenStart, tokenEnd);
                    string tokenValue = parameterizedReplaceTokenHandler(token);

                    // A token name with a '.' is replaced even by an empty value; a null value
                    // never replaces.
                    bool replace = (!allowEmptyTokenValues && !string.IsNullOrEmpty(tokenValue)) ||
                                   ((allowEmptyTokenValues || tokenString.Split('.').Length > 1) && tokenValue != null);

                    if (replace)
                    {
                        if (tokenReplacementDictionary != null)
                        {
                            string sourceToken = replaced.ToString(tokenStart, tokenEnd - tokenStart);
                            tokenReplacementDictionary[sourceToken] = tokenValue;
                        }

                        replaced.Remove(tokenStart, tokenEnd - tokenStart);
                        replaced.Insert(tokenStart, tokenValue);

                        // We need to bump the index by the number of characters in the replaced string extra
                        // so that we don't try to replace any [] within the inserted text.
                        // Essentially, the index should come out at the end of the replaced text
                        int replaceStartAdjust = (tokenValue.Length - tokenString.Length) - 2;
                        i += replaceStartAdjust;
                    }

                }
                else if (openBracket)
                {
                    tokenBuilder.Append(c);
                }

                prevChar = c.ToString();
            }

            if (removedEscapedCharsInResult)
            {
                return replaced.Replace(_escapeChar, string.Empty).ToString();
            }

            return replaced.ToString();
        }

        /// <summary>
        /// Removes straight quotes and both curly quotes from any position in the value, not just
        /// at its ends.
        /// </summary>
        private static string cleanseValue(string value)
        {
            return value.Replace('"'.ToString(), "").Replace(_doubleQuoteUnicode.ToString(), "")
                        .Replace(_doubleQuoteUnicodeLeft.ToString(), "");
        }

        /// <summary>
        /// Parses a=b,c="x,y" into lower-cased names and values. Commas and '=' inside quotes are
        /// part of the value. A name with no '=' before the next comma is dropped.
        /// </summary>
        private static Dictionary<string, string> getTokenParameters(string arguments)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            bool isArgument = false;
            bool isQuote = false;
            int curNameStart = 0;
            int curNameEnd = 0;
            int curValueStart = 0;
            int curValueEnd = 0;
            string curName = string.Empty;
            string curValue = string.Empty;

            for (int i = 0; i < arguments.Length; i++)
            {
                switch (arguments[i])
                {
                    case _equal:
                        if (isQuote)
                            continue; // Skip this character since it's part of the value
                        // A second '=' outside quotes moves the name end, so "a=b=c" gives the
                        // name "a=b" and the value "c".
                        curNameEnd = i -1;
                        curName = arguments.Substring(curNameStart, curNameEnd-curNameStart+1);
                        curName = curName.ToLower();
                        curName = curName.Trim(); // Just incase we didn't already trim it

                        isArgument = true;
                        curValueStart = i + 1;
                        curValueEnd = curValueStart;
                        break;
                    case _doubleQuote:
                    case _doubleQuoteUnicode:
                    case _doubleQuoteUnicodeLeft:
                        // Quotes met while reading a name are kept in the name text as-is.
                        if (!isArgument)
                            continue;

                        if (isQuote)
                        {
                            isQuote = false;
                        }
                        else
                        {
                            isQuote = true;
                            // The value start moves to the opening quote, so text before it, such
                            // as x in a=x"y", is dropped.
                            curValueStart = i; // We include the quote in the value, then remove it later
                        }

                        break;

                    case _comma:
                        if (!isQuote)
                        {
                            curValueEnd = i - 1;
                            curValue = arguments.Substring(curValueStart, curValueEnd - curValueStart + 1);

                            // We cleanse out all double quotes from the value to mimic old behavior
                            curValue = cleanseValue(curValue);
                            // A repeated name keeps the last value given.
                            if (isArgument)
                                parameters[curName] = curValue;
                            isArgument = false;
                            curName = string.Empty;
                            curValue = string.Empty;
                            curNameStart = i + 1;
                            curNameEnd = curNameStart;
                        }

                        break;
                }
            }

            // An unclosed quote at the end drops the final pair.
            if (isArgument && !isQuote)
            {
                curValueEnd = arguments.Length - 1;
                curValue = arguments.Substring(curValueStart, curValueEnd - curValueStart + 1);

                // We cleanse out all double quotes from the value to mimic old behavior
                curValue = cleanseValue(curValue);
                parameters[curName] = curValue;
            }

            return parameters;
        }

        private static ParameterizedToken GetParameterizedToken(string token, string source, int tokenStart, int tokenEnd)
        {
            string name = string.Empty;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            string parameterString = string.Empty;
            string sourceToken = string.Empty;
            if (!string.IsNullOrEmpty(source) && tokenEnd > tokenStart && tokenEnd <= source.Length)
            {
                sourceToken = source.Substring(tokenStart, tokenEnd - tokenStart);
            }

            // "Name(args)" is split at the first '('. A token with '(' but no closing ')' keeps
            // the name and has no parameters.
            if (token.Contains("("))
            {
                name = token.Substring(0, token.IndexOf("("));
                if (token.EndsWith(")"))
                {
                    token = token.Substring(token.IndexOf("(") + 1);
                    token = token.Remove(token.Length - 1);

                    parameters = getTokenParameters(token);
                    if (parameters == null || !parameters.Any())
                    {
                        // Arguments with no '=' stay available as raw text, e.g. the "5" in
                        // Date(5).
                        parameterString = token;
                    }
                }
            }
            else
            {
                name = token;
            }

            return new ParameterizedToken(name, parameters, parameterString, source, tokenStart, tokenEnd, sourceToken);
        }

        private static bool isEscapeChar(bool checkForEscapedChars, string prevChar)
        {
            if (checkForEscapedChars && prevChar == _escapeChar)
            {
                return true;
            }

            return false;
        }
    }

    public class TokenReplacementDictionary:Dictionary<string, string>
    {

    }

    public class TokenReplacementException : Exception
    {
        public TokenReplacementException(string message):base(message)
        {
        }
    }
}

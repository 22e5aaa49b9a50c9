/*
 * Parameter names a token can carry. Unlike the other name sets here, all of them are lowercase,
 * so matching depends on how callers compare case. They cover offset and path, source and target,
 * attribute and value, format, truncation, visibility, sorting and grouping, true, false and empty
 * values, comparisons, and layout.
 */
using System;

namespace alnevan.galnelio.token {

    public static class TokenParameters {
        public const String Offset = "offset";
        public const String Path = "path";
        public const String Source = "source";
        public const String Target = "target";
        public const String Attribute = "attribute";
        public const String Value = "value";
        public const String Format = "format";
        /// <summary>
        /// Truncation has one name for each end.
        /// </summary>
        public const String LeftTruncate = "lefttruncate";
        public const String RightTruncate = "righttruncate";
        public const String RowsInHeader = "rowsinheader";
        public const String Name = "name";
        /// <summary>
        /// VisibleWhen pairs with VisibleValue, and the default, prepend and append names follow.
        /// </summary>
        public const String VisibleWhen = "visiblewhen";
        public const String VisibleValue = "visiblevalue";
        public const String DefaultValue = "defaultvalue";
        public const String PrependText = "prependtext";
        public const String AppendText = "appendtext";
        public const String Sort = "sort";
        public const String GroupBy = "groupby";
        public const String GroupTotal = "grouptotal";
        public const String TrueValue = "truevalue";
        public const String FalseValue = "falsevalue";
        public const String EmptyValue = "emptyvalue";
        /// <summary>
        /// Operator, comparison type and conditional type sit together as the comparison names.
        /// </summary>
        public const String Operator = "operator";
        public const String ComparisonType = "comparisontype";
        public const String ConditionalType = "conditionaltype";
        /// <summary>
        /// Size, position, relative position, alignment and wrapping names, all lowercase like the
        /// rest.
        /// </summary>
        public const String Height = "height";
        public const String Width = "width";
        public const String Top = "top";
        public const String Left = "left";
        public const String RelativeHorizontalPosition = "relativehorizontalposition";
        public const String RelativeVerticalPosition = "relativeverticalposition";
        public const String HorizontalAlignment = "horizontalalignment";
        public const String VerticalAlignment = "verticalalignment";
        public const String WrapType = "wraptype";
        public const String WrapSide = "wrapside";
        public const String BehindText = "behindtext";
        /// <summary>
        /// Positions of text before and after a signature.
        /// </summary>
        public const String PreSignatureTextPosition = "presignaturetextposition";
        public const String PostSignatureTextPosition = "postsignaturetextposition";
    }
}

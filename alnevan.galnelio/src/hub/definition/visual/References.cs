/*
 * Describes a field that lists references, with permission-style flags for download, remove,
 * update, markup extraction, markup, edit, add, open and composite documents, plus a form-letters
 * flag. Each flag is a boolean in the property collection, with a getter that supplies a default
 * and a setter that stores it and returns the instance. All nine Can* flags default to true and
 * HasFormLetters defaults to false. The path falls back to a fixed value when none is stored.
 */
using System;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;



namespace alnevan.galnelio.hub.definition.visual
{
    public class References : Field<References>
    {
        #region Properties

        public override string Type { get { return "References"; } }

        public bool CanDownload()
        {
            // The default is true, so an unconfigured field permits downloads; the setter must be
            // called with false to turn it off.
            return Properties.BoolOrDefault("CanDownload", true).Value;
        }

        /// <summary>
        /// Each setter writes the flag as given and returns this, for example new
        /// References().CanRemove(false).CanAdd(false).
        /// </summary>
        public References CanDownload(bool value)
        {
            Properties.Bool("CanDownload", value);
            return this;
        }

        public bool CanRemove()
        {
            return Properties.BoolOrDefault("CanRemove", true).Value;
        }

        public References CanRemove(bool value)
        {
            Properties.Bool("CanRemove", value);
            return this;
        }

        public bool CanUpdate()
        {
            return Properties.BoolOrDefault("CanUpdate", true).Value;
        }

        public References CanUpdate(bool value)
        {
            Properties.Bool("CanUpdate", value);
            return this;
        }

        public bool CanMarkupExtract()
        {
            return Properties.BoolOrDefault("CanMarkupExtract", true).Value;
        }

        public References CanMarkupExtract(bool value)
        {
            Properties.Bool("CanMarkupExtract", value);
            return this;
        }

        public bool CanMarkup()
        {
            return Properties.BoolOrDefault("CanMarkup", true).Value;
        }

        public References CanMarkup(bool value)
        {
            Properties.Bool("CanMarkup", value);
            return this;
        }

        public bool CanEdit()
        {
            return Properties.BoolOrDefault("CanEdit", true).Value;
        }

        public References CanEdit(bool value)
        {
            Properties.Bool("CanEdit", value);
            return this;
        }

        public bool CanAdd()
        {
            return Properties.BoolOrDefault("CanAdd", true).Value;
        }

        public References CanAdd(bool value)
        {
            Properties.Bool("CanAdd", value);
            return this;
        }

        public bool CanOpen()
        {
            return Properties.BoolOrDefault("CanOpen", true).Value;
        }

        public References CanOpen(bool value)
        {
            Properties.Bool("CanOpen", value);
            return this;
        }

        /// <summary>
        /// Also defaults to true, like the other Can* flags.
        /// </summary>
        public bool CanManageCompositeDocuments()
        {
            return Properties.BoolOrDefault("CanManageCompositeDocuments", true).Value;
        }

        public References CanManageCompositeDocuments(bool value)
        {
            Properties.Bool("CanManageCompositeDocuments", value);
            return this;
        }

        public bool HasFormLetters()
        {
            // The only flag here that defaults to false.
            return Properties.BoolOrDefault("HasFormLetters", false).Value;
        }

        public References HasFormLetters(bool value)
        {
            Properties.Bool("HasFormLetters", value);
            return this;
        }

        /// <summary>
        /// Overrides the base path: a null or empty stored path becomes "OutwardReferences", so
        /// callers never get an empty path from this class.
        /// </summary>
        public override string Path()
        {
            string path = base.Path();

            // IsNullOrEmpty treats null and "" the same way; a whitespace-only path is returned as
            // it is.
            if (String.IsNullOrEmpty(path))
                return "OutwardReferences";

            return path;
        }

        #endregion

        #region .ctor


        public References()
            : base(Names.References)
        {
        }

        public References(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Keys mirror the string literals used by the getters and setters above; References is the
        /// element name passed to the base.
        /// </summary>
        private static class Names
        {
            public const string References = "References";
            public const string CanDownload = "CanDownload";
            public const string CanRemove = "CanRemove";
            public const string CanUpdate = "CanUpdate";
            public const string CanMarkupExtract = "CanMarkupExtract";
            public const string CanMarkup = "CanMarkup";
            public const string CanEdit = "CanEdit";
            public const string CanAdd = "CanAdd";
            public const string CanOpen = "CanOpen";
            public const string CanManageCompositeDocuments = "CanManageCompositeDocuments";
            public const string HasFormLetters = "HasFormLetters";
        }

        #endregion


    }
}

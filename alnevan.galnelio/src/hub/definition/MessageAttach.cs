using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Attachment setting of a message holding a single Files string.
    /// </summary>
    public class MessageAttach : Propertied
    {
        private static class Names
        {
            public const string Attach = "Attach";
            public const string Files = "Files";
        }

        /// <summary>
        /// files to include in the message, each optionally having a friendly file name and a path and
        /// an access token.  The files will also be attached to the outbound email message.
        ///
        /// For example:
        ///
        /// ("policy.pdf","82[image-dir or file-path]","safeToken") attaches files/82/policy.pdf.
        /// ("policy.pdf","file-path~Docx/82/policy.pdf","safeToken") attaches files/Docx/82/policy.pdf
        /// ("policy.pdf","file-path~Doc/82/policy.pdf","safeToken attaches files/Doc/82/policy.pdf
        /// ("policy.docx","82/policy.docx","safeToken") attaches files/82/policy.docx
        /// ("/policy.pdf","82/policy.pdf","safeToken") attaches file/82/policy.pdf
        ///
        /// For each of these examples, the results are as follows:
        ///
        /// File names in the context of the receiving agent: policy.pdf, policy.pdf, policy.pdf, policy.docx, policy.pdf
        /// .
        /// File names in the context of an email client: policy.pdf, policy.pdf, policy.pdf, policy.docx, policy.pdf
        /// </summary>
        public string Files()
        {
            return Properties.String(Names.Files);
        }
        /// <summary>
        /// Named Value, not Files, but it writes the same Files key that Files() reads.
        /// </summary>
        public MessageAttach Value(string files)
        {
            Properties.String(Names.Files, files);
            return this;
        }

        public MessageAttach() : base(Names.Attach) { }
        public MessageAttach(PropertyCollection properties) : base(properties) { }
    }
}

namespace alnevan.galnelio.reference.loader
{
    /// <summary>
    /// String names for reference data: the item and its lists, inward and outward links, source
    /// and display fields, current, removed and template flags, and composite items with their
    /// display order.
    /// </summary>
    public static class ReferenceXml
    {
        public const string Reference               = "Reference";
        public const string References              = "References";

        /// <summary>
        /// The two origin constants hold the text User and Process, which differs from their member
        /// names.
        /// </summary>
        public const string UserCreatedOrigin       = "User";

        public const string ProcessCreatedOrigin    = "Process";
        
        public const string OutwardReferences       = "OutwardReferences";
        public const string InwardReferences        = "InwardReferences";

        /// <summary>
        /// ReferenceClientId and ClientId below are both ClientId, so either name yields the same
        /// string.
        /// </summary>
        public const string ReferenceClientId       = "ClientId";
        public const string Description             = "Description";
        public const string DisplayValue            = "DisplayValue";
        public const string SourceFile              = "SourceFile";
        public const string CreateSource            = "CreateSource";
        public const string IncludeOnSend           = "IncludeOnSend";
        public const string IncludeMarkupOnSend     = "IncludeMarkupOnSend";
        public const string Key                     = "Key";
        public const string ClientId                = "ClientId";
        /// <summary>
        /// OriginalInstanceId differs from ReferenceOriginalInstanceId further down; they are
        /// separate strings.
        /// </summary>
        public const string OriginalInstanceId      = "OriginalInstanceId";
        public const string SourceLastUpdated       = "SourceLastUpdated";
        public const string ReferenceType           = "ReferenceType";
        public const string SourceEntity            = "SourceEntity";
        public const string ReferenceEntity         = "ReferenceEntity";
        public const string Type                    = "Type";
        public const string IsComposite             = "IsComposite";
        /// <summary>
        /// IsComposite and CompositeRequiresRender are two separate names.
        /// </summary>
        public const string CompositeRequiresRender = "CompositeRequiresRender";
        public const string IsCurrent               = "IsCurrent";
        /// <summary>
        /// IsCurrent and IsCurrentDisplay are separate names.
        /// </summary>
        public const string IsCurrentDisplay        = "IsCurrentDisplay";
        public const string IsRemoved               = "IsRemoved";
        public const string IsTemplate              = "IsTemplate";
        public const string CompositeReferenceItem  = "CompositeReferenceItem";
        public const string CompositeReferenceItems = "CompositeReferenceItems";
        /// <summary>
        /// ItemReference and Reference above are both the string Reference, so their text cannot
        /// tell them apart.
        /// </summary>
        public const string ItemReference           = "Reference";
        public const string DisplayOrder            = "DisplayOrder";
        public const string IncludeInComposite      = "IncludeInComposite";
        public const string ReferenceOriginalInstanceId = "ReferenceOriginalInstanceId";
        public const string IsChildReference        = "IsChildReference";
        public const string Identifier              = "Identifier";
        /// <summary>
        /// Id is distinct from Identifier, and no other member here has the text Id.
        /// </summary>
        public const string Id                      = "Id";
    }
}

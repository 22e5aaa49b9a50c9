/*
 * Named list of ProductVersionLanguage, used for ProductVersion.Languages.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.store.product
{
    [CollectionDataContract]
    public class ProductVersionLanguages : List<ProductVersionLanguage>
    {
        public ProductVersionLanguages()
            : base()
        {
        }

        /// <summary>
        /// Copies the given language entries into the new list in their enumeration order.
        /// </summary>
        public ProductVersionLanguages(IEnumerable<ProductVersionLanguage> languages)
            : base(languages)
        {
        }
    }
}

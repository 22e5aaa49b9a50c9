/*
 * Request to index one entity: its domain, key and partition, its definition name, the attributes
 * to index and the index server instance list.
 */
using System.Collections.Generic;

using alnevan.galnelio.entity;
using alnevan.galnelio.file;

using alnevan.galnelio;

namespace alnevan.galnelio.fulltextindex
{
    public class FullTextIndexRequest
    {
        //--------
        // constructor
        //--------
        public FullTextIndexRequest()
        {
        }

        //--------
        // Begin public properties
        //--------
        public long DomainId { get; set; }
        public EntityKey EntityKey { get; set; }
        public long DomainPartitionId { get; set; }
        public string EntityDefName { get; set; }
        /// <summary>
        /// The constructor does not set this, so it is null until a caller assigns a list.
        /// </summary>
        public List<AttributeToIndex> AttributesToIndex { get; set; }
        public string IndexServerInstanceNameList { get; set; }
    }
}

/*
 * Holds a dotted reference of up to four parts: an entity, an attribute, and an optional linked
 * entity and linked attribute. It converts between that string and its parts. Parsing fills all
 * four properties from a dotted name, and ToString joins the non-empty parts back with dots.
 */
using System;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.condition
{
    public class NamePath
    {
        private string _entityName;
        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        private string _attributeName;
        public string AttributeName
        {
            get { return _attributeName; }
            set { _attributeName = value; }
        }
        
        private string _linkedEntityName;
        public string LinkedEntityName
        {
            get { return _linkedEntityName; }
            set { _linkedEntityName = value; }
        }

        private string _linkedAttributeName;
        public string LinkedAttributeName
        {
            get { return _linkedAttributeName; }
            set { _linkedAttributeName = value; }
        }

        public NamePath(string name)
        {
            parse(name);
        }

        public NamePath(string entityName, string attributeName)
        {
            EntityName = entityName;
            AttributeName = attributeName;
            // Linked parts are set to empty strings so ToString leaves them out.
            LinkedEntityName = string.Empty;
            LinkedAttributeName = string.Empty;
        }

        public NamePath(string entityName, string attributeName, string linkedEntityName, string linkedAttributeName)
        {
            EntityName = entityName;
            AttributeName = attributeName;
            LinkedEntityName = linkedEntityName;
            LinkedAttributeName = linkedAttributeName;
        }

        private void parse(string name)
        {
            // All four parts start empty, so a null or empty name yields empty strings rather than
            // nulls.
            EntityName = string.Empty;
            AttributeName=string.Empty;
            LinkedEntityName=string.Empty;
            LinkedAttributeName=string.Empty;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Parts are mapped by count: "Status" gives only AttributeName, and "Order.Status"
            // adds EntityName. "Order.Customer.Name" sets LinkedAttributeName with no linked
            // entity. Four parts fill everything, and any fifth or later part is dropped.
            string[] parts = name.Split('.');
            if (parts.Length == 1)
            {
                AttributeName = name;
                return;
            }
            EntityName = parts[0];
            AttributeName = parts[1];
            if (parts.Length > 3)
            {
                LinkedEntityName = parts[2];
                LinkedAttributeName = parts[3];
            }
            else if (parts.Length > 2)
            {
                LinkedAttributeName = parts[2];
            }
        }

        /// <summary>
        /// Empty parts are left out along with their dot. A path with a linked entity but no linked
        /// attribute, such as A, B, C and an empty string in the four-argument form, prints as
        /// "A.B.C", which parses back with C as LinkedAttributeName.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(EntityName))
            {
                sb.Append(EntityName);
                sb.Append(".");
            }
            sb.Append(AttributeName);
            if (!string.IsNullOrEmpty(LinkedEntityName))
            {
                sb.Append(".");
                sb.Append(LinkedEntityName);
            }
            if (!string.IsNullOrEmpty(LinkedAttributeName))
            {
                sb.Append(".");
                sb.Append(LinkedAttributeName);
            }
            return sb.ToString();
        }
    }
}

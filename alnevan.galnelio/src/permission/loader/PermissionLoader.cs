/*
 * Converts permissions between XML and Permission objects. CreateFromParentXml accepts either a
 * short form, a bare name under the given key, or a full child element, which CreateFromXml parses
 * recursively through And and Or blocks. CreateXml writes the full element form, leaving out
 * Operation when it is Unknown and Type when it is the enum's zero value, and names nested
 * permissions so CreateFromXml can read them back.
 */
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.permission.loader
{
    public class PermissionLoader
    {
        public Permission CreateFromParentXml(XElement parentXml, string actionpermission)
        {
            // A non-empty string under the key is taken as the short form: just a name, with
            // Operation Unknown and Type Operation.
            if (!string.IsNullOrEmpty(parentXml.GetString(actionpermission)))
            {
                return new Permission
                {
                    Name = parentXml.GetString(actionpermission),
                    Operation = PermissionOperation.Unknown,
                    Type = PermissionType.Operation
                };
            }
            else if (parentXml.Element(actionpermission) != null)
            {
                return this.CreateFromXml(parentXml.Element(actionpermission));
            }
            // Null when the key gives neither a non-empty string nor a child element, so callers
            // must handle a missing permission.
            return null;
        }
        public Permission CreateFromXml(XElement permissionXml)
        {
            var perName = permissionXml.GetString("Name");
            // The second argument is the fallback passed to EnumHelper.Parse: Unknown for
            // Operation and Operation for Type.
            var operation = EnumHelper<PermissionOperation>.Parse(permissionXml.GetString("Operation"),
                                                                   PermissionOperation.Unknown);
            var Type = EnumHelper<PermissionType>.Parse(permissionXml.GetString("Type"), PermissionType.Operation);


            Permission operatorPer = null;
            var Operator = PermissionOperator.Unknown;

            var andXml = permissionXml.Element("And");
            if (andXml != null)
            {
                // Each nested Permission overwrites operatorPer, so with several children only the
                // last is kept; an empty And leaves Operator as Unknown.
                foreach (var item in andXml.Elements("Permission"))
                {
                    operatorPer = this.CreateFromXml(item);
                    Operator = PermissionOperator.And;
                }
            }

            // Read after And, so when both blocks hold permissions, the Or child and operator
            // replace the And ones.
            var orXml = permissionXml.Element("Or");
            if (orXml != null)
            {
                foreach (var item in orXml.Elements("Permission"))
                {
                    operatorPer = this.CreateFromXml(item);
                    Operator = PermissionOperator.Or;
                }
            }

            return new Permission
            {
                Name = perName,
                Operation = operation,
                Operator = Operator,
                OperatorPermission = operatorPer,
                Type = Type,
            };
        }

        /// <summary>
        /// Writes the element under the permissionAction name; nested chained permissions are
        /// written as Permission elements, as the reader expects.
        /// </summary>
        public XElement CreateXml(Permission permission, string permissionAction = "Permission")
        {
            var perXml = new XElement(permissionAction);
            // Type is written only when it differs from the enum's zero value; an absent Type
            // reads back as PermissionType.Operation.
            if (permission.Type != default(PermissionType))
            {
                perXml.SetValue("Type", permission.Type.ToString());
            }
            perXml.SetValue("Name", permission.Name);
            if (permission.Operation != PermissionOperation.Unknown)
            {
                perXml.SetValue("Operation", permission.Operation.ToString());
            }
            // A chained permission is written only when Operator is And or Or; with Operator
            // Unknown, the OperatorPermission is left out of the output.
            if (permission.OperatorPermission != null && permission.Operator == PermissionOperator.And)
            {
                var andXml = new XElement("And");
                var subPerXml = this.CreateXml(permission.OperatorPermission);
                andXml.Add(subPerXml);
                perXml.Add(andXml);
            }
            if (permission.OperatorPermission != null && permission.Operator == PermissionOperator.Or)
            {
                var orXml = new XElement("Or");
                var subPerXml = this.CreateXml(permission.OperatorPermission);
                orXml.Add(subPerXml);
                perXml.Add(orXml);
            }
            return perXml;
        }
    }
}

/*
 * Holds one permission as a name, an operation, an operator, a type and an optional nested
 * Permission in OperatorPermission, which can link into a chain. The properties are plain get/set
 * pairs over their fields with no checks, and the copy constructor rebuilds the nested chain.
 */
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.permission
{
  [Loader(typeof(PermissionLoader))]
  public class Permission
  {
    private string _name;
    private PermissionOperation _operation;
    private PermissionOperator _operator;
    private Permission _operatorPermission;
    private PermissionType _type;

    public Permission()
    {
    }

    public Permission(Permission permission)
      : this()
    {
      Name = permission.Name;
      Operation = permission.Operation;
      Operator = permission.Operator;
      // A null nested permission stays null in the copy. Otherwise each level is rebuilt
      // recursively, so the copy shares no Permission object with the source.
      if (permission.OperatorPermission != null)
      {
        OperatorPermission = new Permission(permission.OperatorPermission);
      }
      Type = permission.Type;
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public PermissionOperation Operation
    {
      get { return _operation; }
      set { _operation = value; }
    }

    public PermissionOperator Operator
    {
      get { return _operator; }
      set { _operator = value; }
    }

    public Permission OperatorPermission
    {
      get { return _operatorPermission; }
      set { _operatorPermission = value; }
    }

    public PermissionType Type
    {
      get { return _type; }
      set { _type = value; }
    }
  }
}

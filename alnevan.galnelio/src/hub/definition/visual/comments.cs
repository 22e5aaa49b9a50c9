/*
 * A field visual with no settings of its own. It reports "Comments" as its Type and passes that
 * same name to the base constructor when created empty.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class Comments : Field< Comments >
  {
    private static class Names
    {
      public const String Comments = "Comments";
    }

    public Comments() : base(Names.Comments) { }
    public Comments(PropertyCollection properties) : base(properties) { }

    public override String Type => Names.Comments;
  }
}

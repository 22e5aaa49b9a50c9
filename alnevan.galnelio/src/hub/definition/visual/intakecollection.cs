/*
 * A collection of Intake entries backed by a property collection. createIntake is handed to the
 * base as the factory that wraps each child property collection in an Intake.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class IntakeCollection : PropertiedCollection<Intake>
  {
    public IntakeCollection(String name) : base(name, createIntake) { }
    public IntakeCollection(PropertyCollection properties) : base(properties, createIntake) { }
    private static Intake createIntake(PropertyCollection properties)
    {
      return new Intake(properties);
    }
  }
}

/*
 * Holds a parameter name as a constant so callers share one spelling.
 */
namespace alnevan.galnelio.share
{
  public class ShareCommandParameters
  {
    public const string AutoNavigate = "AutoNavigate";
  }
}

/*
 * Callback that takes one Conditional and returns a true or false verdict for it.
 */
namespace alnevan.galnelio.condition
{
    public delegate bool EvaluateScriptConditionalHandler(Conditional conditional);
}

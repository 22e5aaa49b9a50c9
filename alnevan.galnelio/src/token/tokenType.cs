/*
 * Replacement callbacks for a plain token, a parameterized token, or a parameterized token with a
 * binding context.
 */
namespace alnevan.galnelio.token {

    public delegate string ReplaceTokenHandler(string token);

    public delegate string ParameterizedReplaceTokenHandler(ParameterizedToken token);

    public delegate string ParameterizedTokenBindingHandler(ParameterizedToken token, TokenBindingContext context);
}

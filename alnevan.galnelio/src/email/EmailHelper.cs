using System.Text.RegularExpressions;

namespace alnevan.galnelio.email
{
	/// <summary>
	/// Checks the form of e-mail addresses.
	/// </summary>
	public static class EmailHelper
	{
		/// <summary>
		/// One "@" between a local part and a dotted domain, with no white space.
		/// </summary>
		private static readonly Regex _emailAddressRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.Compiled);

		public static bool IsValidEmailAddress(string emailAddress)
		{
			return emailAddress != null && _emailAddressRegex.IsMatch(emailAddress);
		}
	}
}

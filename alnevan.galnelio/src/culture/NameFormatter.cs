/*
 * Joins first and last name with a space, putting the last name first for codes that start with
 * ja, such as ja-JP.
 */
using System;

namespace alnevan.galnelio.culture
{
	public class NameFormatter
	{
		public static string FormatFullName(string firstName, string lastName, string cultureCode)
		{
			if (cultureCode.StartsWith("ja"))
			{
				return string.Format("{0} {1}", lastName, firstName);
			}
			else
			{
				return string.Format("{0} {1}", firstName, lastName);
			}
		}
	}
}

/*
 * Wraps an email address string so that every assigned value is trimmed and validated, and
 * compares instances by that string. Parse throws on invalid input, while TryParse and
 * ParseNoException return false or null instead. All of them rely on IsValidEmailAddress, which
 * requires 1 to 255 characters and then defers to EmailHelper.
 */
using System;

namespace alnevan.galnelio.email
{
	public class EmailAddress
	{
		private const int MaxEmailAddressLength = 255;
		private const int MinEmailAddressLength = 1;

		private string _address;

		public EmailAddress()
		{
		}

		public EmailAddress(string address)
		{
			Address = address;
		}

		public EmailAddress(EmailAddress emailAddress)
		{
			Address = emailAddress.Address;
		}

		public string Address
		{
			get { return _address; }
			set
			{
				if (value != null)
					value = value.Trim();

				if (value == null || !IsValidEmailAddress(value))
					throw new Exception(string.Format("The email address ({0}) is invalid.", value));

				_address = value;
			}
		}

		public static EmailAddress Parse(string emailAddress)
		{
			return new EmailAddress(emailAddress);
		}

		public static EmailAddress ParseNoException(string emailAddress)
		{
			EmailAddress result;
			if (TryParse(emailAddress, out result))
				return result;

			return null;
		}

		public static bool TryParse(string emailAddress, out EmailAddress result)
		{
			// Checks the untrimmed string, so surrounding spaces count toward the 255 limit even
			// though the constructor stores the trimmed value.
			if (IsValidEmailAddress(emailAddress))
			{
				result = new EmailAddress(emailAddress);
				return true;
			}

			result = null;
			return false;
		}

		public static bool operator ==(EmailAddress addr1, EmailAddress addr2)
		{
			bool isEqual = false;

			if ((object)addr1 == null && (object)addr2 == null)
			{
				isEqual = true;
			}
			else if ((object)addr1 != null && (object)addr2 != null && addr1.Address == addr2.Address)
			{
				isEqual = true;
			}

			return isEqual;
		}

		public static bool operator !=(EmailAddress addr1, EmailAddress addr2)
		{
			return !(addr1 == addr2);
		}

		public override bool Equals(object obj)
		{
			// Compares Address, like == and GetHashCode.
			return this == (obj as EmailAddress);
		}

		public override int GetHashCode()
		{
			// A null address hashes to 0, which keeps equal null-address instances consistent with
			// ==.
			if (_address != null)
				return _address.GetHashCode();

			return 0;
		}

		public override string ToString()
		{
			return Address;
		}

		public static bool IsValidEmailAddress(string emailAddress)
		{
			return emailAddress != null
				&& emailAddress.Length >= MinEmailAddressLength
				&& emailAddress.Length <= MaxEmailAddressLength
				&& EmailHelper.IsValidEmailAddress(emailAddress);
		}
	}
}

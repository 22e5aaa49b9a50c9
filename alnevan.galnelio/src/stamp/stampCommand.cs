using System;

namespace alnevan.galnelio.stamp
{
	/// <summary>
	/// Operations for signature stamps.
	/// </summary>
	public enum StampCommand
	{
		None,
		GetSignatureStampForPin
	}

	/// <summary>
	/// Command Params associated with StampCommand.
	/// </summary>
	public static class StampCommandParam
	{
		/// <summary>
		/// Parameter name under which the PIN is passed to GetSignatureStampForPin.
		/// </summary>
		public const String PIN = "PIN";
	}
}

using System;
using Microsoft.Win32;

namespace alnevan.launch.registry
{
	/// <summary>
	/// Registers the alnevan:// link protocol for the current user, so that a link such as
	/// alnevan://environment=QA&amp;... starts this launcher with the link as its argument.
	/// </summary>
	public class RegistryHelper
	{
		private const string ProtocolKeyPath = @"Software\Classes\alnevan";

		/// <summary>
		/// Points the protocol at the running executable; a later start from another folder
		/// rewrites it.
		/// </summary>
		public void Install()
		{
			string executablePath = System.Environment.ProcessPath;
			using (RegistryKey protocolKey = Registry.CurrentUser.CreateSubKey(ProtocolKeyPath))
			{
				protocolKey.SetValue(string.Empty, "URL:alnevan Protocol");
				protocolKey.SetValue("URL Protocol", string.Empty);
				using (RegistryKey iconKey = protocolKey.CreateSubKey("DefaultIcon"))
				{
					iconKey.SetValue(string.Empty, string.Format("\"{0}\",0", executablePath));
				}
				using (RegistryKey commandKey = protocolKey.CreateSubKey(@"shell\open\command"))
				{
					commandKey.SetValue(string.Empty, string.Format("\"{0}\" \"%1\"", executablePath));
				}
			}
		}

		public void Uninstall()
		{
			Registry.CurrentUser.DeleteSubKeyTree(ProtocolKeyPath, false);
		}
	}
}

/*
 * Registers this assembly with ASCOM when an install is committed and unregisters it before an
 * uninstall by starting the assembly's own executable with a switch.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace ASCOM.DalroTix
{
	[RunInstaller(true)]
	public class InstallerCustomActions : Installer
	{
		public override void Commit(IDictionary stateSaver)
		{
			base.Commit(stateSaver);

			var assemblyPath = Assembly.GetExecutingAssembly().Location;

			// Runs only after base.Commit has completed, and is started without waiting for the
			// registration process to finish.
			Process.Start(assemblyPath, "/register");
		}
		protected override void OnBeforeUninstall(IDictionary savedState)
		{
			var assemblyPath = Assembly.GetExecutingAssembly().Location;
			Process.Start(assemblyPath, "/unregister");
			// Process.Start returns at once, so the pause gives the unregister process three
			// seconds to run before base uninstall continues.
			Thread.Sleep(3000);
			base.OnBeforeUninstall(savedState);
		}
	}

}

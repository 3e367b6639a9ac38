using ASCOM.Attributes;
using ASCOM.DalroTix.MultiInstance;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using Microsoft.Win32;
using Optec;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ASCOM.DalroTix
{
	/// <summary>
	/// The COM local server: registers the driver classes of this assembly, serves them through
	/// class factories and, when COM started it (-Embedding), ends its message loop once no
	/// object and no lock is left.
	/// </summary>
	public static class LocalServer
	{
		private static readonly List<Type> ServedTypes = new List<Type>();
		private static readonly List<ClassFactory> ClassFactories = new List<ClassFactory>();
		private static int objectCount;
		private static int lockCount;
		private static bool startedByCOM;
		/// <summary>
		/// The server's loop waits on this; ExitIf sets it. A wait rather than a second WinForms
		/// loop, since under Mono two loops in one process (the client's and this one) hang.
		/// </summary>
		private static readonly ManualResetEvent loopEnd = new ManualResetEvent(false);

		[STAThread]
		public static void Main(string[] args)
		{
			string arg = args.Length > 0 ? args[0].ToLowerInvariant() : string.Empty;
			switch (arg)
			{
				case "/register":
				case "/regserver":
					LoadComObjectAssemblies();
					RegisterObjects();
					return;
				case "/unregister":
				case "/unregserver":
					UnregisterObjects(ServableTypes());
					return;
			}
			startedByCOM = arg == "-embedding" || arg == "/embedding";
			LoadComObjectAssemblies();
			SharedResources.InitAltAz();
			loopEnd.Reset();
			RegisterClassFactories();
			// Released driver objects are counted down by their finalizers, so collect now and then.
			var collector = new System.Threading.Timer(_ => GC.Collect(), null, 5000, 5000);
			try
			{
				loopEnd.WaitOne();
			}
			finally
			{
				collector.Dispose();
				RevokeClassFactories();
				SharedResources.DisposeAll();
			}
		}

		internal static void CountObject() => Interlocked.Increment(ref objectCount);
		internal static void UncountObject() => Interlocked.Decrement(ref objectCount);
		internal static void CountLock() => Interlocked.Increment(ref lockCount);
		internal static void UncountLock() => Interlocked.Decrement(ref lockCount);

		/// <summary>
		/// Ends the message loop when COM started the server and neither objects nor locks are
		/// left. Only the loop ends: the process may be the client's.
		/// </summary>
		internal static void ExitIf()
		{
			if (startedByCOM && objectCount <= 0 && lockCount <= 0)
				loopEnd.Set();
		}

		/// <summary>
		/// Collects the served classes: hub 0's focuser and rotator, and hub 1's while the second
		/// hub is registered.
		/// </summary>
		public static void LoadComObjectAssemblies()
		{
			bool second = SharedResources.RegisterSecondGemini;
			ServedTypes.Clear();
			ServedTypes.AddRange(ServableTypes().Where(t => InstanceOf(t) == 0 || (second && InstanceOf(t) == 1)));
		}

		private static IEnumerable<Type> ServableTypes() =>
			typeof(LocalServer).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ReferenceCountedObjectBase)));

		private static int InstanceOf(Type type) => type.GetCustomAttribute<InstanceIDAttribute>(false)?.InstanceID ?? 0;

		private static string DeviceType(Type type) => typeof(IFocuserV3).IsAssignableFrom(type) ? "Focuser" : "Rotator";

		internal static string ProgId(Type type) =>
			type.GetCustomAttribute<ProgIdAttribute>(false)?.Value ?? (DeviceType(type) == "Focuser"
				? SharedResources.GetProgIDFocuser(InstanceOf(type)) : SharedResources.GetProgIDRotator(InstanceOf(type)));

		private static string ChooserName(Type type) =>
			type.GetCustomAttribute<ServedClassNameAttribute>(false)?.DisplayName ?? "DalroTix " + DeviceType(type);

		/// <summary>
		/// The [Guid] of the class, or else one derived from its ProgID, the same on every run.
		/// </summary>
		internal static Guid ClassId(Type type)
		{
			GuidAttribute attribute = type.GetCustomAttribute<GuidAttribute>(false);
			if (attribute != null)
				return new Guid(attribute.Value);
			using (MD5 md5 = MD5.Create())
				return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(ProgId(type))));
		}

		/// <summary>
		/// Writes the COM registration of every served class (CLSID with this exe as its local
		/// server, ProgID) and its ASCOM profile registration.
		/// </summary>
		public static void RegisterObjects()
		{
			string exe = Assembly.GetExecutingAssembly().Location;
			foreach (Type type in ServedTypes)
			{
				string clsid = ClassId(type).ToString("B"), progId = ProgId(type), name = ChooserName(type);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid))
				{
					key.SetValue(null, name);
					using (RegistryKey server = key.CreateSubKey("LocalServer32"))
						server.SetValue(null, exe);
					using (RegistryKey prog = key.CreateSubKey("ProgId"))
						prog.SetValue(null, progId);
				}
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId + @"\CLSID"))
					key.SetValue(null, clsid);
				using (Profile profile = new Profile { DeviceType = DeviceType(type) })
					profile.Register(progId, name);
				EventLogger.LogMessage($"Registered {progId} as {clsid}", TraceLevel.Info);
			}
		}

		private static void UnregisterObjects(IEnumerable<Type> types)
		{
			foreach (Type type in types.ToList())
			{
				string progId = ProgId(type);
				Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + ClassId(type).ToString("B"), false);
				Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
				using (Profile profile = new Profile { DeviceType = DeviceType(type) })
					profile.Unregister(progId);
				EventLogger.LogMessage($"Unregistered {progId}", TraceLevel.Info);
			}
		}

		/// <summary>
		/// Removes hub 1's registration and stops serving its classes.
		/// </summary>
		public static void UnregisterInstance2()
		{
			UnregisterObjects(ServableTypes().Where(t => InstanceOf(t) == 1));
			ServedTypes.RemoveAll(t => InstanceOf(t) == 1);
		}

		/// <summary>
		/// Registers a class factory for each served class with COM, in place of those registered
		/// before.
		/// </summary>
		public static void RegisterClassFactories()
		{
			RevokeClassFactories();
			foreach (Type type in ServedTypes)
			{
				var factory = new ClassFactory(type, ClassId(type));
				if (factory.RegisterClassObject())
					ClassFactories.Add(factory);
				else
					EventLogger.LogMessage($"Failed to register the class factory for {ProgId(type)}", TraceLevel.Error);
			}
			ClassFactory.ResumeClassObjects();
		}

		private static void RevokeClassFactories()
		{
			foreach (ClassFactory factory in ClassFactories)
				factory.RevokeClassObject();
			ClassFactories.Clear();
		}
	}
}

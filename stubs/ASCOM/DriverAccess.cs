// Stand-in for the ASCOM Platform's client classes (ASCOM.DriverAccess) and, inside them, for COM
// activation by ProgID: the registration the local server wrote is read, the server is started in
// this process as COM would start it, and the driver object comes from the class factory that the
// server registered with the ole32 stand-in. Every member forwards to that driver object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using ASCOM.DeviceInterface;
using Microsoft.Win32;

namespace ASCOM.DriverAccess
{
    internal static class ComActivator
    {
        const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        const int CO_E_CLASSSTRING = unchecked((int)0x800401F3);
        const uint CLSCTX_LOCAL_SERVER = 4;
        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        static readonly HashSet<string> startedServers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        [DllImport("ole32.dll")]
        static extern int CoGetClassObject(ref Guid rclsid, uint dwClsContext, IntPtr pServerInfo, ref Guid riid, out IntPtr ppv);

        internal static object Create(string progId)
        {
            string clsid;
            using (var key = Registry.ClassesRoot.OpenSubKey(progId + @"\CLSID"))
                clsid = key?.GetValue("") as string;
            if (clsid == null)
                return CreateUnregistered(progId);

            Guid guid = new Guid(clsid);
            string server;
            using (var key = Registry.ClassesRoot.OpenSubKey($@"CLSID\{guid:B}\LocalServer32"))
                server = key?.GetValue("") as string;
            // Only a LocalServer32 entry is accepted here, whereas creating a ProgID through COM
            // would also accept a class registered with InprocServer32.
            if (string.IsNullOrEmpty(server))
                throw new COMException($"Class {guid:B} of '{progId}' has no LocalServer32.", REGDB_E_CLASSNOTREG);

            IntPtr pFactory = GetClassObject(guid, server);
            object factory = Marshal.GetObjectForIUnknown(pFactory);
            Marshal.Release(pFactory);

            MethodInfo createInstance = factory.GetType().GetInterfaces()
                .Select(i => i.GetMethod("CreateInstance")).First(m => m != null);
            object[] args = { IntPtr.Zero, IID_IUnknown, null };
            try { createInstance.Invoke(factory, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            IntPtr pDriver = (IntPtr)args[2];
            object driver = Marshal.GetObjectForIUnknown(pDriver);
            Marshal.Release(pDriver);
            return driver;
        }

        /// <summary>Gets the class object, starting the registered server first when it has none yet.</summary>
        static IntPtr GetClassObject(Guid clsid, string server)
        {
            Guid iid = IID_IUnknown;
            if (CoGetClassObject(ref clsid, CLSCTX_LOCAL_SERVER, IntPtr.Zero, ref iid, out IntPtr p) == 0)
                return p;

            Exception failure = null;
            lock (startedServers)
            {
                if (startedServers.Add(server))
                {
                    Assembly assembly = Assembly.LoadFrom(server);
                    var thread = new Thread(() =>
                    {
                        try
                        {
                            MethodInfo main = assembly.EntryPoint;
                            main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new[] { "-Embedding" } });
                        }
                        catch (Exception e) { failure = e.InnerException ?? e; }
                        lock (startedServers) startedServers.Remove(server);
                    }) { IsBackground = true, Name = "LocalServer " + server };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }

            int hr = REGDB_E_CLASSNOTREG;
            // Unlike COM, which launches the registered executable as its own process, the server
            // here runs in this process on a background STA thread, and its class factory is
            // polled every 50 ms until it appears, the thread fails or 10 seconds pass.
            for (DateTime end = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < end && failure == null; Thread.Sleep(50))
                if ((hr = CoGetClassObject(ref clsid, CLSCTX_LOCAL_SERVER, IntPtr.Zero, ref iid, out p)) == 0)
                    return p;
            throw new COMException($"Server '{server}' did not register class {clsid:B}" + (failure == null ? "." : ": " + failure.Message), hr);
        }

        /// <summary>
        /// A ProgID without registration is an in-process class of a loaded library (the telescope
        /// stand-ins); a local server's classes are reached only through their registration.
        /// </summary>
        static object CreateUnregistered(string progId)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.EntryPoint == null))
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                Type type = types.FirstOrDefault(t => t.IsClass && !t.IsAbstract &&
                    (t.GetCustomAttribute<ProgIdAttribute>()?.Value == progId || t.FullName == progId));
                if (type != null)
                    return Activator.CreateInstance(type);
            }
            throw new COMException($"Cannot create ActiveX component '{progId}'.", CO_E_CLASSSTRING);
        }
    }

    public class AscomDriver : IDisposable
    {
        internal readonly IAscomDriver Device;

        public AscomDriver(string progId) { Device = (IAscomDriver)ComActivator.Create(progId); }

        public bool Connected { get => Device.Connected; set => Device.Connected = value; }
        public string Description => Device.Description;
        public string DriverInfo => Device.DriverInfo;
        public string DriverVersion => Device.DriverVersion;
        public short InterfaceVersion => Device.InterfaceVersion;
        public string Name => Device.Name;
        public ArrayList SupportedActions => Device.SupportedActions;
        public string Action(string actionName, string actionParameters) => Device.Action(actionName, actionParameters);
        public void CommandBlind(string command, bool raw = false) => Device.CommandBlind(command, raw);
        public bool CommandBool(string command, bool raw = false) => Device.CommandBool(command, raw);
        public string CommandString(string command, bool raw = false) => Device.CommandString(command, raw);
        public void SetupDialog() => Device.SetupDialog();
        public void Dispose() => Device.Dispose();
    }

    public class Focuser : AscomDriver, IFocuserV2, IFocuserV3
    {
        IFocuserV2 F => (IFocuserV2)Device;

        public Focuser(string focuserId) : base(focuserId) { }

        public bool Absolute => F.Absolute;
        public bool IsMoving => F.IsMoving;
        public bool Link { get => F.Link; set => F.Link = value; }
        public int MaxIncrement => F.MaxIncrement;
        public int MaxStep => F.MaxStep;
        public int Position => F.Position;
        public double StepSize => F.StepSize;
        public bool TempComp { get => F.TempComp; set => F.TempComp = value; }
        public bool TempCompAvailable => F.TempCompAvailable;
        public double Temperature => F.Temperature;
        public void Halt() => F.Halt();
        public void Move(int position) => F.Move(position);
    }

    public class Rotator : AscomDriver, IRotatorV3
    {
        IRotatorV3 R => (IRotatorV3)Device;

        public Rotator(string rotatorId) : base(rotatorId) { }

        public bool CanReverse => R.CanReverse;
        public bool IsMoving => R.IsMoving;
        public float Position => R.Position;
        public bool Reverse { get => R.Reverse; set => R.Reverse = value; }
        public float StepSize => R.StepSize;
        public float TargetPosition => R.TargetPosition;
        public float MechanicalPosition => R.MechanicalPosition;
        public void Halt() => R.Halt();
        public void Move(float position) => R.Move(position);
        public void MoveAbsolute(float position) => R.MoveAbsolute(position);
        public void MoveMechanical(float position) => R.MoveMechanical(position);
        public void Sync(float position) => R.Sync(position);
    }

    /// <summary>
    /// Only four telescope members are forwarded, whereas the platform's Telescope class exposes
    /// the whole ITelescopeV3 interface.
    /// </summary>
    public class Telescope : AscomDriver, ITelescopeV3
    {
        ITelescopeV3 T => (ITelescopeV3)Device;

        public Telescope(string telescopeId) : base(telescopeId) { }

        public double Altitude => T.Altitude;
        public double Azimuth => T.Azimuth;
        public double SiteLatitude => T.SiteLatitude;
        public bool Slewing => T.Slewing;
    }
}

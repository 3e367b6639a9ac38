/*
 * Serves one driver type to COM clients through IClassFactory. RegisterClassObject publishes the
 * factory in suspended state under the class id and keeps the returned cookie, which
 * RevokeClassObject later hands back. The static ResumeClassObjects makes all suspended
 * registrations live at once. CreateInstance builds a new object for each request, and LockServer
 * feeds the local server's lock count.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ASCOM.DalroTix
{
    /// <summary>
    /// Creates one served driver class for COM; registered with COM by LocalServer.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ClassFactory : IClassFactory
    {
        private const uint CLSCTX_LOCAL_SERVER = 4;
        private const uint REGCLS_MULTIPLEUSE = 1;
        /// <summary>
        /// With this flag, a registration accepts no activation requests until CoResumeClassObjects
        /// is called.
        /// </summary>
        private const uint REGCLS_SUSPENDED = 4;
        private const int CLASS_E_NOAGGREGATION = unchecked((int)0x80040110);
        private const int E_NOINTERFACE = unchecked((int)0x80004002);
        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private static readonly Guid IID_IDispatch = new Guid("00020400-0000-0000-C000-000000000046");

        private readonly Type classType;
        private Guid classId;
        private uint cookie;

        [DllImport("ole32.dll")]
        private static extern int CoRegisterClassObject(ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnk, uint dwClsContext, uint flags, out uint lpdwRegister);

        [DllImport("ole32.dll")]
        private static extern int CoRevokeClassObject(uint dwRegister);

        [DllImport("ole32.dll")]
        private static extern int CoResumeClassObjects();

        internal ClassFactory(Type classType, Guid classId)
        {
            this.classType = classType;
            this.classId = classId;
        }

        internal bool RegisterClassObject() =>
            CoRegisterClassObject(ref classId, this, CLSCTX_LOCAL_SERVER, REGCLS_MULTIPLEUSE | REGCLS_SUSPENDED, out cookie) == 0;

        internal bool RevokeClassObject() => CoRevokeClassObject(cookie) == 0;

        internal static bool ResumeClassObjects() => CoResumeClassObjects() == 0;

        /// <summary>
        /// Creates the class and hands back IUnknown (for IUnknown or IDispatch) or the asked
        /// interface of the class.
        /// </summary>
        public void CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            if (pUnkOuter != IntPtr.Zero)
                throw new COMException("Aggregation is not supported.", CLASS_E_NOAGGREGATION);
            // The ref parameter is copied because a lambda cannot capture it.
            Guid iid = riid;
            Type asked = iid == IID_IUnknown || iid == IID_IDispatch ? null
                : classType.GetInterfaces().FirstOrDefault(i => i.GUID == iid && iid != Guid.Empty);
            if (asked == null && iid != IID_IUnknown && iid != IID_IDispatch)
                throw new COMException($"{classType.Name} does not implement {iid:B}.", E_NOINTERFACE);
            object instance = Activator.CreateInstance(classType);
            // IUnknown and IDispatch requests both get the object's IUnknown pointer.
            ppvObject = asked == null ? Marshal.GetIUnknownForObject(instance) : Marshal.GetComInterfaceForObject(instance, asked);
        }

        public void LockServer(bool fLock)
        {
            if (fLock)
                LocalServer.CountLock();
            else
                LocalServer.UncountLock();
            // After a lock is released, this may end the server loop when no objects or locks
            // remain.
            LocalServer.ExitIf();
        }
    }
}

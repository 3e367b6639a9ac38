/*
 * Imports COM's standard class factory interface, matched by its well-known IID and called through
 * IUnknown.
 */
using System;
using System.Runtime.InteropServices;

namespace ASCOM.DalroTix
{
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000001-0000-0000-C000-000000000046")]
    public interface IClassFactory
    {
        /// <summary>
        /// Returns in ppvObject a new object exposing the interface riid.
        /// </summary>
        void CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        void LockServer(bool fLock);
    }
}

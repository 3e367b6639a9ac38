using System.Runtime.InteropServices;

namespace ASCOM.DalroTix
{
    /// <summary>
    /// Base of the served driver classes: counts the live objects for the local server.
    /// </summary>
    [ComVisible(false)]
    public class ReferenceCountedObjectBase
    {
        public ReferenceCountedObjectBase()
        {
            LocalServer.CountObject();
        }

        ~ReferenceCountedObjectBase()
        {
            LocalServer.UncountObject();
            LocalServer.ExitIf();
        }
    }
}

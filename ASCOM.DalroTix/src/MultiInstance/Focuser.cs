using System.Runtime.InteropServices;
using ASCOM.Attributes;

namespace ASCOM.DalroTix.MultiInstance
{
    /// <summary>
    /// The second hub's focuser: hub 0's driver, bound to hub instance 1.
    /// </summary>
    [Guid("d236f93a-b581-4ba6-8cc6-728b830f4029")]
    [ProgId("ASCOM.DalroTix1.Focuser")]
    [ServedClassName("DalroTix Focuser (second hub)")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [InstanceID(1)]
    public class Focuser : ASCOM.DalroTix.Focuser
    {
    }
}

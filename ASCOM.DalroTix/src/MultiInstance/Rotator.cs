using System.Runtime.InteropServices;
using ASCOM.Attributes;

namespace ASCOM.DalroTix.MultiInstance
{
    /// <summary>
    /// The second hub's rotator: hub 0's driver, bound to hub instance 1.
    /// </summary>
    [Guid("46e85c61-dd97-4ac4-aa1f-77b01a0b19ad")]
    [ProgId("ASCOM.DalroTix1.Rotator")]
    [ServedClassName("DalroTix Rotator (second hub)")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [InstanceID(1)]
    public class Rotator : ASCOM.DalroTix.Rotator
    {
    }
}

using System;

namespace ASCOM.DalroTix.MultiInstance
{
    /// <summary>
    /// Tags a type with the hub instance it belongs to; InstanceID is 1 unless a number is given.
    /// </summary>
    public class InstanceIDAttribute : Attribute
    {
        /// <summary>
        /// Value for hub instance's ID, default to ID 1
        /// </summary>
        public int InstanceID { get; set; } =1;//Hub instance default ID.

        public InstanceIDAttribute()
        {
        }

        public InstanceIDAttribute(int hubId)
        {
            this.InstanceID = hubId;
        }
    }
}

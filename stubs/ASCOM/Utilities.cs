// Stand-in for the ASCOM Platform's Profile and Util (ASCOM.Utilities): driver settings and
// registrations kept in the registry under HKLM\SOFTWARE\ASCOM\<DeviceType> Drivers\<ProgID>.
using System;
using Microsoft.Win32;

namespace ASCOM.Utilities
{
    public class Profile : IDisposable
    {
        public string DeviceType { get; set; } = "Telescope";

        string KeyPath(string progId, string subKey = "") =>
            $@"SOFTWARE\ASCOM\{DeviceType} Drivers\{progId}" + (string.IsNullOrEmpty(subKey) ? "" : @"\" + subKey);

        public string GetValue(string driverId, string name, string subKey) => GetValue(driverId, name, subKey, string.Empty);

        /// <summary>
        /// A missing value gives the default here without writing it to the registry, unlike the
        /// ASCOM Profile, which also saves the default to the profile.
        /// </summary>
        public string GetValue(string driverId, string name, string subKey, string defaultValue)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(KeyPath(driverId, subKey)))
                return key?.GetValue(name) as string ?? defaultValue;
        }

        public void WriteValue(string driverId, string name, string value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(KeyPath(driverId)))
                key.SetValue(name, value ?? string.Empty);
        }

        public bool IsRegistered(string driverId)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(KeyPath(driverId)))
                return key != null;
        }

        public void Register(string driverId, string descriptiveName)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(KeyPath(driverId)))
                key.SetValue("", descriptiveName);
        }

        public void Unregister(string driverId) => Registry.LocalMachine.DeleteSubKeyTree(KeyPath(driverId), false);

        public void Dispose() { }
    }

    public class Util : IDisposable
    {
        public void Dispose() { }
    }
}

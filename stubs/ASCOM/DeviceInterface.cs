// Stand-in for the ASCOM Platform's device interfaces (ASCOM.DeviceInterface): the members the
// driver's Focuser and Rotator implement and the alt-az engine reads from a telescope.
using System;
using System.Collections;

namespace ASCOM.DeviceInterface
{
    /// <summary>Members every ASCOM device shares.</summary>
    public interface IAscomDriver
    {
        bool Connected { get; set; }
        string Description { get; }
        string DriverInfo { get; }
        string DriverVersion { get; }
        short InterfaceVersion { get; }
        string Name { get; }
        ArrayList SupportedActions { get; }
        string Action(string actionName, string actionParameters);
        void CommandBlind(string command, bool raw = false);
        bool CommandBool(string command, bool raw = false);
        string CommandString(string command, bool raw = false);
        void SetupDialog();
        void Dispose();
    }

    public interface IFocuserV2 : IAscomDriver
    {
        bool Absolute { get; }
        bool IsMoving { get; }
        bool Link { get; set; }
        int MaxIncrement { get; }
        int MaxStep { get; }
        int Position { get; }
        double StepSize { get; }
        bool TempComp { get; set; }
        bool TempCompAvailable { get; }
        double Temperature { get; }
        void Halt();
        void Move(int position);
    }

    public interface IFocuserV3 : IFocuserV2
    {
    }

    public interface IRotatorV3 : IAscomDriver
    {
        bool CanReverse { get; }
        bool IsMoving { get; }
        float Position { get; }
        bool Reverse { get; set; }
        float StepSize { get; }
        float TargetPosition { get; }
        float MechanicalPosition { get; }
        void Halt();
        void Move(float position);
        void MoveAbsolute(float position);
        void MoveMechanical(float position);
        void Sync(float position);
    }

    /// <summary>
    /// Only four telescope members are declared here; the platform's ITelescopeV3 has many more,
    /// including slewing and tracking members.
    /// </summary>
    public interface ITelescopeV3 : IAscomDriver
    {
        double Altitude { get; }
        double Azimuth { get; }
        double SiteLatitude { get; }
        bool Slewing { get; }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using ASCOM.DalroTix;
using ASCOM.DalroTix.MultiInstance;
using Optec;

namespace ASCOM.DalroTix
{
    //
    // Your driver's ID is ASCOM.OptecGemini.Focuser
    //
    // The ClassInterface/None attribute prevents an empty interface called
    // _ASCOM.OptecGemini.Focuser from being created and used as the [default] interface
    //
    [ClassInterface(ClassInterfaceType.None)] // Prevent default from being created
    [ComVisible(true)]
    public class Focuser : ReferenceCountedObjectBase, IFocuserV3
    {
        /// <summary>
        /// ArrayList holding the list of actions that are supported by this driver
        /// </summary>
        private readonly ArrayList GeminiSupportedActions;

        /// <summary>
        /// The unique client identifier for this instance of the driver
        /// </summary>
        private readonly Guid clientId;

        /// <summary>
        /// The instance ID of the object: will be 0 for Ascom driver, set by the ID attribute on other types
        /// </summary>
        private readonly int InstanceID;

        /// <summary>
        /// Offset from the device's temperature.
        /// </summary>
        private double TemperatureOffset;

        /// <summary>
        /// Resolved through SharedResources on every access rather than cached, so all driver
        /// objects with the same InstanceID talk to the one shared controller.
        /// </summary>
        private Optec.Gemini.Focuser Controller
        {
            get
            {
                return SharedResources.GetGemini(InstanceID).FocusControllerInstance;
            }
        }

        private readonly string ProgID = "ASCOM.OptecGemini.Focuser";

        /// <summary>
        /// Default constructor for the Gemini focuser
        /// </summary>
        public Focuser()
        {
            // Try to get the instance ID: will not be set if we are still in the converter
            try
            {
                // Without the attribute the instance is 0, and the ProgID comes from
                // SharedResources for that instance.
                this.InstanceID = this.GetType().GetCustomAttribute<InstanceIDAttribute>(false)?.InstanceID ?? 0;
                this.ProgID = this.GetType().GetCustomAttribute<ProgIdAttribute>(false)?.Value ?? SharedResources.GetProgIDFocuser(InstanceID);
            }
            catch (Exception ex)
            {
                // On failure construction continues with InstanceID 0 and the default ProgID.
                EventLogger.LogMessage("Failed to read Focuser Instance ID with error:", System.Diagnostics.TraceLevel.Error);
                EventLogger.LogMessage(ex);
            }
            EventLogger.LogMessage($"Constructing new instance {InstanceID} of Gemini ASCOM Focuser", System.Diagnostics.TraceLevel.Info);

            // Read once here and again after the setup dialog; Temperature uses this cached value
            // in between.
            TemperatureOffset = SharedResources.GetTemperatureOffset(this.InstanceID);

            // Register this instance as a client of the shared connection
            clientId = SharedResources.GetGeminiConnectionManager(this.InstanceID).GetNewClientId();
            // This list gates Action and is also returned by SupportedActions. A name added here
            // must also get a case in the Action switch, or callers reach the default branch and
            // get a DriverException.
            GeminiSupportedActions = new ArrayList
            {
                "HomeDevice",
                "CenterDevice",
                "GetDeviceNickname",
                "SetDeviceNickname",
                "GetTempCoeffValue",
                "SetTempCoeffValue",
                "GetSelectedTempCompMode",
                "SetTempCompMode",
                "GetTempComp",
                "SetTempComp",
                "GetTempCoeffName",
                "SetTempCoeffName",
                "GetDeviceType",
                "SetDeviceType",
                "GetBacklashCompSteps",
                "SetBacklashCompSteps",
                "GetBacklashCompEnabled",
                "SetBacklashCompEnabled",
                "GetFirmwareVersion",
                "GetCOMPortName",
                "ForceHubDisconnect",
                "GetConnectionType",
                "SetTempCompAtStart",
                "GetTempCompAtStart",
                "SetTempOffset",
                "GetTempOffset",
                "GetInOutKeypad",
                "ResetToDefaults",
                "Reboot",
                "GetIsHomed",
                "GetIsHoming"
            };
        }

        #region Common properties and methods. Required.
        /// <summary>
        /// Displays the Setup Dialog form.
        /// If the user clicks the OK button to dismiss the form, then
        /// the new settings are saved, otherwise the old values are reloaded.
        /// THIS IS THE ONLY PLACE WHERE SHOWING USER INTERFACE IS ALLOWED!
        /// </summary>
        public void SetupDialog()
        {
            EventLogger.LogMessage("Starting Focuser Setup Dialog", System.Diagnostics.TraceLevel.Info);
            UI.SetupDialogController dlg = new UI.SetupDialogController(this.InstanceID);
            dlg.ShowDialog();
            // Reloaded after the dialog closes so that an offset saved while it was open takes
            // effect.
            TemperatureOffset = SharedResources.GetTemperatureOffset(InstanceID);
        }

        /// <summary>
        /// Invokes the specified device-specific action.
        /// </summary>
        /// <param name="actionName">A well known name that the Telescope driver understands and has published in its interface
        /// definition. This may be an action that is supported by the hub and therefore has no code implementation.</param>
        /// <param name="actionParameters">List of required parameters or an Empty String if none are required.</param>
        public string Action(string actionName, string actionParameters)
        {
            // Checked before EnsureConnected, so an unknown name fails without touching the
            // connection.
            if (!GeminiSupportedActions.Contains(actionName))
            {
                throw new ActionNotImplementedException("The requested action (" + actionName + ") is not supported by this driver.");
            }
            EnsureConnected();

            // Actions that only change a setting return this empty string.
            string ret = string.Empty;
            switch (actionName)
            {
                case "HomeDevice":
                    Controller.Home();
                    break;
                case "CenterDevice":
                    Controller.Center();
                    break;
                case "GetDeviceNickname":
                    ret = Controller.CurrentConfiguration.Nickname;
                    break;
                case "SetDeviceNickname":
                    Controller.SetNickname(actionParameters);
                    break;
                case "GetTempCoeffValue":
                    {   // For legacy drivers only, Gets the value of the specified temperature coefficient 
                        // Every failure in this block, including an empty parameter string and the
                        // InvalidValueException below, is rethrown as a DriverException carrying
                        // only the original message.
                        try       // Check if it is a valid letter and convert to an integer from 0 - 4
                        {
                            // An empty actionParameters throws here and is wrapped by the catch
                            // below.
                            char ChrCoeff = actionParameters[0];
                            List<int> tempCoefficients = Controller.CurrentConfiguration.TemperatureCoefficients;
                            // 'A' is character code 65, so 'A' maps to index 0 and 'E' to 4; for
                            // example 'C' gives 67 - 65 = 2. The upper bound is the length of the
                            // device's coefficient list, not a fixed 5.
                            int Coeff = (int)ChrCoeff - 65;
                            if ((Coeff < 0) || (Coeff >= tempCoefficients.Count))
								throw new InvalidValueException("action GetTempCoeffValue index parameter", ChrCoeff.ToString(CultureInfo.InvariantCulture), "'A' through 'E'");

                            int TempCoeff = tempCoefficients[Coeff];
                            ret = TempCoeff.ToString(CultureInfo.InvariantCulture);
                        }
                        catch (Exception e) { throw new DriverException(e.Message); }
                        break;
                    }
                case "SetTempCoeffValue":
                    { // For legacy only, Sets the value of the specified temperature coefficient
                        // Expects "letter|value", for example "A|25" sets coefficient 'A' to 25.
                        // The letter is passed on without a range check, and an empty first field
                        // throws before the count is reported.
                        string[] Parameters = actionParameters.Split(new char[] { '|' });
                        if (Parameters.Length != 2)
                            throw new DriverException("The SetTempCoeffValue action requires exactly two parameters for (1)Mode and (2)New Value delimited by the | character." + Parameters.Length + " parameters were received.");

                        char Coeff = Parameters[0][0];
                        if (!int.TryParse(Parameters[1], out int newParam))
                            throw new DriverException("The SetTempCoeffvalue action expects a valid integer for its second parameter. " + Parameters[1] + " was received");

                        Controller.SetTemperatureCompensationCoefficient(Coeff, newParam);
                        break;
                    }
                case "GetTempCoeffName":
                    // Any parameter other than "A" to "E" leaves ret as the empty string.
                    switch (actionParameters)
                    {   // Get the Gemini's temperature coefficient that corresponds to the specified letter
                        case "A":
                            ret = SharedResources.GetTCName(InstanceID, 'A');
                            break;
                        case "B":
                            ret = SharedResources.GetTCName(InstanceID, 'B');
                            break;
                        case "C":
                            ret = SharedResources.GetTCName(InstanceID, 'C');
                            break;
                        case "D":
                            ret = SharedResources.GetTCName(InstanceID, 'D');
                            break;
                        case "E":
                            ret = SharedResources.GetTCName(InstanceID, 'E');
                            break;
                    }
                    break;
                case "SetTempCoeffName":
                    {	// Set the Gemini's temperature coefficient chosen letter name
                        string[] Parameters = actionParameters.Split(new char[] { '|' });
                        // Letters other than 'A' to 'E' fall through and change nothing. A
                        // recognised letter with no '|' field after it throws when Parameters[1]
                        // is read.
                        switch (Parameters[0][0])
                        {
                            case 'A':
                                SharedResources.SetTCName(InstanceID, 'A', Parameters[1]);
                                break;
                            case 'B':
                                SharedResources.SetTCName(InstanceID, 'B', Parameters[1]);
                                break;
                            case 'C':
                                SharedResources.SetTCName(InstanceID, 'C', Parameters[1]);
                                break;
                            case 'D':
                                SharedResources.SetTCName(InstanceID, 'D', Parameters[1]);
                                break;
                            case 'E':
                                SharedResources.SetTCName(InstanceID, 'E', Parameters[1]);
                                break;
                        }
                    }
                    break;
                case "GetSelectedTempCompMode":
                    {   // Returns TC mode "M" or "A": See Optec Serial Command Reference Document
                        var mode = Controller.TemperatureCompensationMode;
                        ret = mode.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case "SetTempCompMode":
                    {   // Sets the TC Mode to "Manual or "automatic" : See Optec Serial Command Reference Document
                        // Only the first character is used, so "Manual" and "M" send the same
                        // mode; an empty string throws IndexOutOfRangeException.
                        char newTCMode = actionParameters[0];
                        Controller.SetTemperatureCompensationMode(newTCMode);
                        break;
                    }
                case "ResetToDefaults":
                    Controller.ResetFoc();
                    break;
                case "GetDeviceType":
                    {   // For legacy drivers only, Add support to get the Gemini's device type
                        char devType = Controller.DeviceType;
                        ret = devType.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case "SetDeviceType":
                    {	// Add support to set the Gemini's device type
                        // Only the first character of the parameter is sent as the device type.
                        char devType = actionParameters[0];
                        Controller.SetDeviceType(devType);
                        break;
                    }
                case "GetTempComp":
                    // bool.ToString gives "True" or "False", which bool.Parse in the Set actions
                    // accepts back unchanged. bool.Parse throws FormatException for any other
                    // text.
                    ret = Controller.TemperatureCompensationEnabled.ToString();
                    break;
                case "GetIsHoming":
                    ret = Controller.Homing.ToString();
                    break;
                case "SetTempComp":
                    {  // For legacy drivers only, Turn Temperature Compensation (TC) to TEMPCOMP on or off
                        bool TurnOn = bool.Parse(actionParameters);
                        Controller.EnableTemperatureCompensation(TurnOn);
                        break;
                    }
                case "GetBacklashCompSteps":
                    {   // Get the Backlash Compensation steps. Returns an integer from 0 to 999.
                        int BacklashComp = Controller.BacklashCompensationSteps;
                        ret = BacklashComp.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case "SetBacklashCompSteps":
                    {   // Sets the Backlash Compensation steps
                        // Uses the current culture and throws FormatException for non-integer
                        // text. The 0 to 999 range noted above is not checked here.
                        int BacklashComp = int.Parse(actionParameters);
                        Controller.SetBacklashCompensationSteps(BacklashComp);
                        break;
                    }
                case "GetBacklashCompEnabled":
                    {   // Gets the Backlash Compensation mode (enabled or disabled)
                        bool BacklashMode = Controller.BacklashCompensationEnabled;
                        ret = BacklashMode.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                case "SetBacklashCompEnabled":
                    {   // Sets the Backlasdh Compensation mode (enabled or disabled)
                        bool BacklashMode = bool.Parse(actionParameters);
                        Controller.SetBacklashCompensationMode(BacklashMode);
                        break;
                    }
                case "GetFirmwareVersion":
                    ret = SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.FirmwareVersion;
                    break;
                case "ForceHubDisconnect":
                    // Passes only this instance's clientId to the connection manager. What happens
                    // to other clients of the hub is up to the manager.
                    SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectClient(clientId);
                    break;
                case "GetTempCompAtStart":
                    ret = Controller.TemperatureCompensationEnabledAtStartup.ToString(CultureInfo.InvariantCulture);
                    break;
                case "SetTempCompAtStart":
                    {    // Turn Temperature Compensation to "at startup" on or off
                        bool TCAtStartUp = bool.Parse(actionParameters);
                        Controller.SetTemperatureCompensationModeAtStartup(TCAtStartUp);
                        break;
                    }
                case "GetCOMPortName":
                    ret = SharedResources.GetCOMPort(InstanceID);
                    break;
                case "GetInOutKeypad":
                    ret = Controller.RemoteInOutControllerDetected.ToString();
                    break;
                case "Reboot":
                    Controller.Reboot();
                    break;
                case "GetIsHomed":
                    ret = Controller.Homed.ToString();
                    break;
                case "GetConnectionType":
                    ret = GeminiDeviceEndpoint.FromConnectionString(SharedResources.CreateConnectionString(InstanceID)) is TcpDeviceEndpoint ? "Network" : "Serial Port";
                    break;
                case "GetTempOffset":
                    ret = SharedResources.GetTemperatureOffset(InstanceID).ToString(CultureInfo.InvariantCulture);
                    break;
                case "SetTempOffset":
                    TemperatureOffset = double.Parse(actionParameters, CultureInfo.InvariantCulture);
                    SharedResources.SetTemperatureOffset(InstanceID, TemperatureOffset);
                    break;
                // Reached only by names that pass the SupportedActions check but have no case
                // above.
                default:
                    throw new DriverException("A supported action was requested but the driver does not implement it. Requested Action = " + actionName);
            }
            return ret;
        }

        private void EnsureConnected()
        {
        }

        public void CommandBlind(string command, bool raw = false)
        {
            throw new NotImplementedException();
        }

        public bool CommandBool(string command, bool raw = false)
        {
            throw new NotImplementedException();
        }

        public string CommandString(string command, bool raw = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Release 
        /// </summary>
        public void Dispose()
        {
            Link = false;
        }
        public void Halt()
        {
            EnsureConnected();
            Controller.Halt();
        }

        public void Move(int value)
        {
            EnsureConnected();
            Controller.MoveTo(value);
        }

        /// <summary>
        /// Gets or sets the current link state of the driver.
        /// </summary>
        /// <value>
        /// <c>true</c> if connected; otherwise, <c>false</c>.
        /// </value>
        public bool Connected { get => Link; set => Link = value; }

        public string Description => "Optec Gemini & Hercules focusing rotator";

        public string DriverInfo
        {
            get
            {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return $"Gemini Focusing Rotator - Driver version {version.Major}.{version.Minor}.{version.Revision}";
            }
        }

        public string DriverVersion
        {
            get
            {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // Major and minor only, for example "1.2".
                return $"{version.Major}.{version.Minor}";
            }
        }

        public short InterfaceVersion => 3;

        public string Name => "Gemini Focuser";

        public ArrayList SupportedActions => GeminiSupportedActions;

        public bool Absolute => true;

        public bool IsMoving
        {
            get
            {
                EnsureConnected();
                // Homing counts as moving, so a client polling IsMoving waits until homing
                // finishes as well.
                return Controller.Moving || Controller.Homing;
            }
        }

        public bool Link
        {
            get
            {
                // Reports whether this clientId is registered with the shared manager, not whether
                // the device link itself is open.
                return SharedResources.GetGeminiConnectionManager(InstanceID).IsClientConnected(clientId);
            }
            set
            {
                var manager = SharedResources.GetGeminiConnectionManager(InstanceID);

                // The manager is called only on a real change, so setting the same value twice
                // neither registers nor releases the client twice.
                if (Link != value)
                {
                    if (value)
                        manager.ConnectClient(clientId);
                    else
                        manager.DisconnectClient(clientId);
                }
            }
        }

        /// <summary>
        /// Equal to MaxStep because moves are absolute, so one move may cover the full range of
        /// travel.
        /// </summary>
        public int MaxIncrement => MaxStep;

        public int MaxStep
        {
            get
            {
                EnsureConnected();
                return Controller.CurrentConfiguration.MaximumPosition;
            }
        }

        public int Position
        {
            get
            {
                EnsureConnected();
                return Controller.PositionInSteps;
            }
        }

        public double StepSize
        {
            get
            {
                EnsureConnected();
                return Controller.StepSizeInMicrons;
            }
        }

        public bool TempComp
        {
            get
            {
                EnsureConnected();
                return Controller.TemperatureCompensationEnabled;
            }
            set
            {
                EnsureConnected();
                // Turning compensation on or off needs the temperature probe. Without it this
                // throws PropertyNotImplementedException rather than a DriverException.
                if (!TempCompAvailable)
                {
                    throw new PropertyNotImplementedException("The probe must be connected to use Temp Comp.");
                }
                Controller.EnableTemperatureCompensation(value);
            }
        }

        public bool TempCompAvailable
        {
            get
            {
                EnsureConnected();
                return Controller.CurrentStatus.TemperatureProbeDetected;
            }
        }

        public double Temperature
        {
            get
            {
                // Probe detection is read from the controller's current status on each call.
                if (TempCompAvailable)
                {
                    // The stored offset is added to the probe reading; for example 12.5 °C with an
                    // offset of -1.0 reports 11.5.
                    return Controller.TemperatureInCelsius + TemperatureOffset;
                }
                throw new DriverException("Cannot read temperature without temperature probe attached.");
            }
        }

#endregion
    }
}

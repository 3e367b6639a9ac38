/*
 * Implements an ASCOM IRotatorV3 driver over a rotator controller and connection manager that
 * SharedResources holds per InstanceID, so several driver objects with the same ID drive one
 * device. Each object gets its own client id, and Connected only attaches or detaches that client.
 * In normal mode, positions come from the controller in thousandths of a degree, and a sky offset
 * set by Sync is added to them and persisted in the ASCOM profile under ProgID. In Alt/Az mode,
 * Move, MoveAbsolute, Position and TargetPosition go to the AltAz core instead. Most motion and
 * setting members call AssertConnected first.
 */
using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.DalroTix.MultiInstance;
using ASCOM.DalroTix.UI;
using ASCOM.Utilities;
using Optec;
using DalroTix;
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ASCOM.DalroTix
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Rotator : ReferenceCountedObjectBase, IRotatorV3
	{
		/// <summary>
		/// Resolved on every access rather than cached, so all instances with the same InstanceID
		/// reach the same shared controller.
		/// </summary>
		private Optec.Gemini.Rotator Controller
		{
			get
			{ return SharedResources.GetGemini(InstanceID).RotatorControllerInstance; }
		}

		private readonly Guid clientId;
		private readonly ArrayList geminiSupportedActions;
		private string assemblyCopyright;
		private string assemblyInformationalVersion;
		private Version assemblyVersion;
		private readonly int InstanceID;
		private readonly string ProgID = "ASCOM.DalroTix.Rotator";
		private Util utilities;
		/// <summary>
		/// Reset after each Alt/Az move; IsMoving reports true until it is Complete.
		/// </summary>
		private readonly TransactionTimeoutLock IsMovingLock = new TransactionTimeoutLock(3000);

		public Rotator()
		{
			// If reading the attributes fails, InstanceID stays 0 and ProgID keeps its initializer
			// value.
			try
			{
				InstanceID = GetType().GetCustomAttribute<InstanceIDAttribute>(false)?.InstanceID ?? 0;
				ProgID = GetType().GetCustomAttribute<ProgIdAttribute>(false)?.Value ?? SharedResources.GetProgIDRotator(InstanceID);
			}
			catch (Exception ex)
			{
				EventLogger.LogMessage("Failed to read Rotator Instance ID with error:", TraceLevel.Error);
				EventLogger.LogMessage(ex);
			}
			EventLogger.LogMessage($"Constructing new instance {InstanceID} of Gemini ASCOM Rotator", TraceLevel.Info);
			// Must follow the InstanceID lookup, since the client id comes from that instance's
			// connection manager.
			clientId = SharedResources.GetGeminiConnectionManager(InstanceID).GetNewClientId();
			geminiSupportedActions = new ArrayList();
			PopulateSupportedActions();
			GetVersionInformation();
			utilities = new Util();
			// Runs last because it needs ProgID and the shared controller.
			ReadProfile();
		}

		private void GetVersionInformation()
		{
			var assembly = Assembly.GetExecutingAssembly();
			assemblyVersion = assembly.GetName().Version;
			try
			{
				var assemblyInformationalVersionAttribute =
					assembly.FirstAttributeOfType<AssemblyInformationalVersionAttribute>();
				assemblyInformationalVersion = assemblyInformationalVersionAttribute.InformationalVersion;
			}
			catch
			{
				assemblyInformationalVersion = assemblyVersion + " uncontrolled build";
			}

			try
			{
				var assemblyCopyrightAttribute =
					assembly.FirstAttributeOfType<AssemblyCopyrightAttribute>();
				assemblyCopyright = assemblyCopyrightAttribute.Copyright;
			}
			catch
			{
				assemblyCopyright = "Copyrighted work, all rights reserved";
			}
		}

		private void PopulateSupportedActions()
		{
			geminiSupportedActions.Add("HomeDevice");
			geminiSupportedActions.Add("GetDeviceNickname");
			geminiSupportedActions.Add("SetDeviceNickname");
			geminiSupportedActions.Add("GetBacklashCompSteps");
			geminiSupportedActions.Add("SetBacklashCompSteps");
			geminiSupportedActions.Add("GetBacklashCompEnabled");
			geminiSupportedActions.Add("SetBacklashCompEnabled");
			geminiSupportedActions.Add("ForceHubDisconnect");
			geminiSupportedActions.Add("GetIsHomed");
			geminiSupportedActions.Add("GetIsHoming");
			geminiSupportedActions.Add("ConnectTelescope");
			geminiSupportedActions.Add("DisconnectTelescope");
		}

		private void AssertConnected()
		{
			if (!Connected)
			{
				throw new NotConnectedException("Operation cannot be completed. Device is not connected.");
			}
		}

		#region IRotatorV3 Members

		#region Common properties and methods.

		public void SetupDialog()
		{
			EventLogger.LogMessage("Starting Rotator Setup Dialog", TraceLevel.Info);
			new SetupDialogController(InstanceID).ShowDialog();
		}

		public string Action(string actionName, string actionParameters)
		{
			// Names outside the supported list get ActionNotImplementedException before any case
			// runs.
			if (!geminiSupportedActions.Contains(actionName))
			{
				throw new ActionNotImplementedException("The requested action (" + actionName + ") is not supported by this driver.");
			}
			// Set actions return this empty string.
			string returnValue = string.Empty;
			switch (actionName)
			{
				case "HomeDevice":
					Controller.Home();

					break;
				case "GetIsHomed":
					// A bool's ToString gives "True" or "False".
					returnValue = Controller.Homed.ToString();

					break;
				case "GetDeviceNickname":
					returnValue = Controller.Nickname;

					break;
				case "SetDeviceNickname":
					Controller.SetNickname(actionParameters);

					break;
				case "GetBacklashCompSteps":
					returnValue = Controller.BacklashCompensationSteps.ToString(CultureInfo.InvariantCulture);

					break;
				case "SetBacklashCompSteps":
					// Throws FormatException if the parameter is not an integer, leaving the
					// setting unchanged.
					var steps = int.Parse(actionParameters);
					Controller.SetBacklashCompensationSteps(steps);

					break;
				case "GetBacklashCompEnabled":
					returnValue = Controller.BacklashCompensationEnabled.ToString();

					break;
				case "SetBacklashCompEnabled":
					// bool.Parse accepts "true" or "false" in any letter case and throws on
					// anything else.
					var mode = bool.Parse(actionParameters);
					Controller.SetBacklashCompensationMode(mode);

					break;
				case "ForceHubDisconnect":
					// Detaches only this object's client id, not other clients of the same hub.
					SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectClient(clientId);

					break;
				case "GetIsHoming":
					returnValue = Controller.Homing.ToString();

					break;
				case "ConnectTelescope":
					SharedResources.GetTelescope(InstanceID).Connected = true;

					break;
				case "DisconnectTelescope":
					SharedResources.GetTelescope(InstanceID).Connected = false;

					break;
				default:
					throw new ASCOM.DriverException("A supported action was requested but the driver does not implement it. Requested Action = " + actionName);
			}
			return returnValue;
		}
		public void CommandBlind(string command, bool raw = false) => throw new NotImplementedException();
		public bool CommandBool(string command, bool raw = false) => throw new NotImplementedException();
		public string CommandString(string command, bool raw = false) => throw new NotImplementedException();

		/// <summary>
		/// Util is released and this client leaves the shared connection.
		/// </summary>
		public void Dispose()
		{
			// Goes through the Connected setter, so only this client leaves the shared connection.
			Connected = false;
			utilities.Dispose();
			utilities = null;
		}

		public void Halt()
		{
			AssertConnected();
			Controller.Halt();
		}

		/// <summary>
		/// Moves the rotator by the given relative angle.
		/// Respects Gemini and Alt/Az modes.
		/// </summary>
		public void Move(float deltaDegrees)
		{
			AssertConnected();

			// find where the new target angle is...

			var position = NormalizeAngle(MechanicalPosition + deltaDegrees);

			// .. and move there

			if (SharedResources.AltAzMode(InstanceID))
			{
				// The target here is relative to the Alt/Az corrected Position and is passed on
				// unnormalized.
				SharedResources.AltAzCores(InstanceID).MoveRotator(deltaDegrees + Position);
				IsMovingLock.Reset();
			}
			else
				MoveMechanical(position);
		}

		/// <summary>
		/// Computes a goal angle mechanially based on the given sky angle relative to the last
		/// call to Sync (if any). Respects Gemini and Alt/Az modes.
		/// </summary>
		/// <param name="position">Sky angle</param>
		public void MoveAbsolute(float position)
		{
			AssertConnected();

			if (SharedResources.AltAzMode(InstanceID))
			{
				SharedResources.AltAzCores(InstanceID).MoveRotator(position);
				IsMovingLock.Reset();
			}
			else
				MoveMechanical((position - Controller.SkyPAOffset + 36000) % 360);
		}

		#endregion

		#region IRotatorV3 Implementation
		public bool Connected
		{
			get
			{ return SharedResources.GetGeminiConnectionManager(InstanceID).IsClientConnected(clientId); }
			set
			{
				// Calls the manager only on a real change, so repeated sets do nothing.
				if (Connected != value)
				{
					if (value)
					{ SharedResources.GetGeminiConnectionManager(InstanceID).ConnectClient(clientId); }
					else
					{ SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectClient(clientId); }
				}
			}
		}

		public string Description
		=>
			"This driver is written by Jalrobex Inc. It is intended to be used with Jalrobex's Gemini Focusing Rotator.";

		public string DriverInfo
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder("DalroTix & Hercules Focusing Rotator, version ");
				stringBuilder.AppendLine(DriverVersion);
				stringBuilder.Append("Assembly Version: ");
				stringBuilder.AppendLine(assemblyInformationalVersion);
				stringBuilder.AppendLine(assemblyCopyright);
				stringBuilder.AppendLine("DalroTix & Hercules Driver");
				return stringBuilder.ToString();
			}
		}

		public string DriverVersion
			=> string.Format(CultureInfo.InvariantCulture, "{0}.{1}", assemblyVersion.Major, assemblyVersion.Minor);

		public short InterfaceVersion
		{
			get { return 3; }
		}

		public string Name
		{
			get { return "Gemini Rotator"; }
		}

		public ArrayList SupportedActions => geminiSupportedActions;

		#endregion

		#endregion

		#region IRotatorV3 Standard Members
		public bool CanReverse
		{
			get { return true; }
		}

		public bool IsMoving
		{
			get
			{
				AssertConnected();

				// Homing counts as moving in both modes.
				return SharedResources.AltAzMode(InstanceID) ?
					(!IsMovingLock.Complete) || SharedResources.AltAzCores(InstanceID).IsMoving || Controller.Homing
					: Controller.Moving || Controller.Homing;
			}
		}

		/// <summary>
		/// Position angle affected by sky angle adjustment
		/// </summary>
		public float Position
		{
			get
			{
				return SharedResources.AltAzMode(InstanceID) ?
					SharedResources.AltAzCores(InstanceID).CorrectedPosition
					: (MechanicalPosition + Controller.SkyPAOffset + 360) % 360;
			}
		}

		public bool Reverse
		{
			get
			{
				AssertConnected();

				return Controller.DirectionReversed;
			}
			set
			{
				AssertConnected();

				Controller.SetDirectionReversed(value);
			}
		}

		public float StepSize
		{
			get
			{
				AssertConnected();

				// Degrees per step; a controller reporting 3600 steps gives 0.1.
				return (float)(360.0 / Controller.MaxPositionInSteps);
			}
		}

		public float TargetPosition
		{
			get
			{
				return SharedResources.AltAzMode(InstanceID) ?
					SharedResources.AltAzCores(InstanceID).TargetPosition
					: (float)(Controller.CurrentStatus.TargetPositionInInstPA / 1000.0);
			}
		}

		#endregion

		/// <summary>
		/// Values of 360 or more wrap by modulo; negatives are shifted by 3,600,000 first so % sees
		/// a positive number. Example: -30 gives 3599970 % 360 = 330.
		/// </summary>
		private static float NormalizeAngle(float pos) =>
				pos >= 360 ? pos % 360
				: pos < 0 ? (360 * 10000 + pos) % 360
				: pos;

		/// <summary>
		/// Represents the mechanical position angle unaffacted by
		/// sky angle adjustment or AltAz mode
		/// </summary>
		public float MechanicalPosition => (float)(Controller.CurrentStatus.PositionInInstPA / 1000.0);

		/// <summary>
		/// Adjust the sky angle correction to match the provided sky angle to the current position
		/// </summary>
		public void Sync(float position)
		{
			// Example: mechanical 100 synced to 130 stores an offset of 30, so Position then reads
			// 130.
			Controller.SkyPAOffset = position - MechanicalPosition;
			WriteProfile();
		}

		/// <summary>
		/// Requests the device to move to an exact mechanical angle and is not affected by Alt/Az mode
		/// or sky angle adjustments made via Sync.
		/// </summary>
		public void MoveMechanical(float position)
		{
			AssertConnected();

			var rotatorPos = NormalizeAngle(position);

			// Scaled to thousandths of a degree and truncated, so 12.3456 becomes 12345.
			Controller.MoveToRotator((int)(rotatorPos * 1000));
		}

		#region Profile Stuff

		internal void ReadProfile()
		{
			using (var profile = new Profile { DeviceType = "Rotator" })
			{
				try
				{
					Controller.SkyPAOffset = (float)Convert.ToDouble(profile.GetValue(ProgID, "SkyPAOffset", string.Empty));
				}
				catch
				{
					// Stores "0" for next time, but leaves the controller's current offset
					// unchanged.
					profile.WriteValue(ProgID, "SkyPAOffset", "0");
				}
			}
		}

		internal void WriteProfile()
		{
			using (var profile = new Profile { DeviceType = "Rotator" })
			{
				// Kept under this instance's ProgID, so each hub has its own offset.
				profile.WriteValue(ProgID, "SkyPAOffset", Controller.SkyPAOffset.ToString());
			}
		}

		#endregion
	}
}

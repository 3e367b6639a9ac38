/*
 * Holds the process-wide state that the focuser and rotator code share: two Gemini managers for
 * instances 0 and 1, built in the static constructor, a map of running alt-az cores and a cache of
 * telescope clients. Most other members are thin wrappers around the ASCOM Profile. Each one sets
 * the device type, then reads or writes one named value under the ProgID for that instance.
 * Focuser-side values live under the focuser ProgID and alt-az values under the rotator ProgID.
 * Changing AltAzMode or TelescopeProgID also updates any core that is already running.
 */
using ASCOM.DeviceInterface;
using ASCOM.DriverAccess;
using Optec;
using DalroTix;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ASCOM.DalroTix.UI;
using ASCOM.Utilities;
using System.Xml.Serialization;

namespace ASCOM.DalroTix
{
	public static class SharedResources
	{
		public const string RotatorDriverId = "ASCOM.DalroTix.Rotator";
		public const string FocuserDriverId = "ASCOM.DalroTix.Focuser";
		/// <summary>
		/// Filled only in the static constructor, with keys 0 and 1. Indexing it with any other ID
		/// throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<int, GeminiManager> Geminis;
		/// <summary>
		/// Holds at most one running core per instance ID. Every path that removes an entry
		/// disposes it first.
		/// </summary>
		internal static Dictionary<int, AltAzInstance> ActiveAltAzCores;

		static SharedResources()
		{
			Geminis = new Dictionary<int, GeminiManager>();
			ActiveAltAzCores = new Dictionary<int, AltAzInstance>();
			// Telescopes is declared further down, but it must be created here, before any member
			// can use it.
			Telescopes = new Dictionary<int, ITelescopeV3>();

			EventLogger.LogMessage("Creating Gemini Shared Resources", TraceLevel.Info);
			EventLogger.LogMessage("Creating hub controller, focus controller and rotator controller", TraceLevel.Info);

			// Each connection string is resolved once, during type initialization, so the Profile
			// is read before any member runs.
			Geminis.Add(0, new GeminiManager(CreateConnectionString(0), 0, new EventLoggerAlpaca()));
			Geminis.Add(1, new GeminiManager(CreateConnectionString(1), 1, new EventLoggerAlpaca()));
			EventLogger.LogMessage("Controllers created successfully!", TraceLevel.Info);
		}

		internal static IConnectionManager GetGeminiConnectionManager(int instanceID)
		{
			// Direct indexing, so any ID other than 0 or 1 throws KeyNotFoundException.
			return Geminis[instanceID].GeminiInstance;
		}

		internal static GeminiManager GetGemini(int instanceID)
		{
			return Geminis[instanceID];
		}

		/// <summary>
		/// Takes the first non-empty value from three sources in order: the saved Profile value,
		/// the environment variable, then the fixed default.
		/// </summary>
		internal static String CreateConnectionString(int InstanceID)
		{
			try
			{
				// First check to see if there's a saved setting for this driver
				var ConnectionString = GetConnectionString(InstanceID);

				// Next, use the test environment endpoint if one is set
				if (string.IsNullOrEmpty(ConnectionString))
				{
					ConnectionString = Environment.GetEnvironmentVariable("GeminiIntegrationTestEndpoint");
				}

				// Otherwise fall back to the default 127.0.0.1 endpoint
				if (string.IsNullOrEmpty(ConnectionString))
				{
					ConnectionString = "127.0.0.1:9760";
				}

				EventLogger.LogMessage($"Using connection string {ConnectionString}", TraceLevel.Info);

				return ConnectionString;
			}
			catch
			{
				// The catch returns the same fixed default as the last fallback, so callers always
				// get a non-empty endpoint.
				EventLogger.LogMessage($"Problem getting connection string, returning empty string", TraceLevel.Error);
				return "127.0.0.1:9760";
			}
		}

		#region Getting and Setting Name, Connection String, Temperature Offset, and Port Information
		/// <summary>
		/// Instance 0 keeps the plain ID; instance 1 gets the number after the vendor part, e.g.
		/// "ASCOM.DalroTix1.Focuser".
		/// </summary>
		internal static String GetProgIDFocuser(int InstanceID)
		{
			if (InstanceID == 0)
			{
				return FocuserDriverId;
			}
			return String.Format("ASCOM.DalroTix{0}.Focuser", InstanceID);
		}

		/// <summary>
		/// Works like GetProgIDFocuser, so instance 1 gives "ASCOM.DalroTix1.Rotator".
		/// </summary>
		internal static string GetProgIDRotator(int InstanceID)
		{
			if (InstanceID == 0)
			{
				return RotatorDriverId;
			}
			return string.Format("ASCOM.DalroTix{0}.Rotator", InstanceID);
		}

		internal static String GetConnectionString(int InstanceID)
		{
			// Kept under the focuser key even though both devices use the connection. Returns an
			// empty string when the value is unset, which CreateConnectionString treats as "not
			// set".
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				string RegKey = GetProgIDFocuser(InstanceID);
				return Prof.GetValue(RegKey, "ConnectionString", string.Empty);
			}
		}

		internal static void SetConnectionString(int InstanceID, string ConnectionString)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				string RegKey = GetProgIDFocuser(InstanceID);
				Prof.WriteValue(RegKey, "ConnectionString", ConnectionString);
			}
		}

		internal static string GetTCName(int InstanceID, char NameID)
		{
			using (Profile profile = new ASCOM.Utilities.Profile())
			{
				profile.DeviceType = "Focuser";
				// The char becomes part of the value name, and the default is built from it too:
				// for 'A' the value is "NameA" and the default is "Mode A".
				return profile.GetValue(SharedResources.GetProgIDFocuser(InstanceID), string.Format("Name{0}", NameID), string.Empty, string.Format("Mode {0}", NameID));
			}
		}

		internal static void SetTCName(int InstanceID, char NameID, string Name)
		{
			using (Profile profile = new ASCOM.Utilities.Profile())
			{
				profile.DeviceType = "Focuser";
				profile.WriteValue(SharedResources.GetProgIDFocuser(InstanceID), string.Format("Name{0}", NameID), Name);
			}
		}

		internal static double GetTemperatureOffset(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				double Result;

				// The value is stored as text with a default of "0". Text that fails to parse also
				// gives 0.0.
				if (Double.TryParse(Prof.GetValue(SharedResources.GetProgIDFocuser(InstanceID), "TemperatureOffset", string.Empty, "0"), out Result))
					return Result;

				return 0.0;
			}
		}

		internal static void SetTemperatureOffset(int InstanceID, double value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				// ToString here and TryParse in the getter both use the current culture, so the
				// two agree only while the culture stays the same.
				Prof.WriteValue(SharedResources.GetProgIDFocuser(InstanceID), "TemperatureOffset", value.ToString());
			}
		}

		internal static string GetNetworkEndpoint(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				return Prof.GetValue(SharedResources.GetProgIDFocuser(InstanceID), "NetworkEndpoint", string.Empty, string.Empty);
			}
		}

		internal static void SetNetworkEndpoint(int InstanceID, string value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				Prof.WriteValue(SharedResources.GetProgIDFocuser(InstanceID), "NetworkEndpoint", value);
			}
		}

		internal static string GetCOMPort(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				return Prof.GetValue(SharedResources.GetProgIDFocuser(InstanceID), "COMPort", string.Empty, string.Empty);
			}
		}

		internal static void SetCOMPort(int InstanceID, string value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				Prof.WriteValue(SharedResources.GetProgIDFocuser(InstanceID), "COMPort", value);
			}
		}

		internal static string GetTCPPort(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				// Returns the raw stored text, or an empty string when unset, so callers must
				// parse the port themselves.
				return Prof.GetValue(SharedResources.GetProgIDFocuser(InstanceID), "TCPPort", string.Empty, string.Empty);
			}
		}

		internal static void SetTCPPort(int InstanceID, int value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Focuser";
				// The setter takes an int, but the value is stored as text.
				Prof.WriteValue(SharedResources.GetProgIDFocuser(InstanceID), "TCPPort", value.ToString());
			}
		}

		/// <summary>
		/// Stored only under the key for instance 0, whichever instance asks.
		/// </summary>
		internal static Boolean RegisterSecondGemini
		{
			get
			{
				using (Profile Prof = new ASCOM.Utilities.Profile())
				{
					Prof.DeviceType = "Focuser";
					if (!Prof.IsRegistered(GetProgIDFocuser(0)))
						return false;
					// Compares exactly with true.ToString(), which is "True". A stored "true" or
					// "yes" therefore reads as false.
					return (Prof.GetValue(SharedResources.GetProgIDFocuser(0), "SecondGemini", string.Empty, false.ToString()) == true.ToString());
				}
			}
			set
			{
				using (Profile Prof = new ASCOM.Utilities.Profile())
				{
					Prof.DeviceType = "Focuser";
					Prof.WriteValue(SharedResources.GetProgIDFocuser(0), "SecondGemini", value.ToString());
				}
			}
		}
		#endregion

		#region AltAz Settings
		internal static void InitAltAz()
		{
			// Only instances 0 and 1 exist in Geminis, so this checks at most those two.
			foreach (int Inst in Geminis.Keys)
			{
				if (AltAzMode(Inst))
					StartAltAzMode(Inst);
			}
		}

		internal static Boolean AltAzMode(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				if (Prof.IsRegistered(SharedResources.GetProgIDRotator(InstanceID)))
				{
					// Gives false when the rotator ProgID isn't registered or the stored text
					// isn't a bool.
					if (Boolean.TryParse(Prof.GetValue(SharedResources.GetProgIDRotator(InstanceID), "AltAzMode", string.Empty, false.ToString()), out bool Result))
						return Result;
				}

				return false;
			}
		}

		internal static void AltAzMode(int InstanceID, Boolean State)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				Prof.WriteValue(SharedResources.GetProgIDRotator(InstanceID), "AltAzMode", State.ToString());
			}

			// Turning the mode off disposes the running core; with none running there is nothing
			// to stop.
			if (State)
			{
				// StartAltAzMode replaces any running core, so setting true while a core is
				// running restarts it.
				StartAltAzMode(InstanceID);
			}
			else if (ActiveAltAzCores.ContainsKey(InstanceID))
			{
				// force ALT/AZ Core to shut down
				ActiveAltAzCores[InstanceID].Dispose();
				ActiveAltAzCores.Remove(InstanceID);
			}
		}

		internal static void StartAltAzMode(int InstanceID)
		{
			try
			{
				// The running core is disposed before its replacement is added, because Add throws
				// on a duplicate key.
				if (ActiveAltAzCores.ContainsKey(InstanceID))
				{
					ActiveAltAzCores[InstanceID].Dispose();
					ActiveAltAzCores.Remove(InstanceID);
				}

				ActiveAltAzCores.Add(InstanceID, new AltAzInstance(InstanceID));
				// If InitUI or the ProgID assignment throws, the error is logged and swallowed.
				// The new instance then stays in the map.
				ActiveAltAzCores[InstanceID].InitUI();
				ActiveAltAzCores[InstanceID].AltAzCore.TelescopeProgID = TelescopeProgID(InstanceID);
			}
			catch (Exception ex)
			{
				EventLogger.LogMessage(ex);
				return;
			}
		}

		internal static String TelescopeProgID(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				return Prof.GetValue(SharedResources.GetProgIDRotator(InstanceID), "TelescopeProgID", string.Empty, "ASCOM.Simulator.Telescope");
			}
		}

		internal static void TelescopeProgID(int InstanceID, String ProgID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				Prof.WriteValue(SharedResources.GetProgIDRotator(InstanceID), "TelescopeProgID", ProgID);
			}

			// only update the telescope progID if the instance is running.  This will be called by the rotator driver at startup, we only want 
			// this to be called here if the value changes while the rotator driver is running
			try
			{
				// When no core is running, the indexer throws KeyNotFoundException and the empty
				// catch turns the update into a no-op.
				ActiveAltAzCores[InstanceID].AltAzCore.TelescopeProgID = TelescopeProgID(InstanceID);
			}
			catch { }
		}

		internal static Boolean ReverseDerotation(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				if (Boolean.TryParse(Prof.GetValue(SharedResources.GetProgIDRotator(InstanceID), "ReverseDerotation", string.Empty, false.ToString()), out bool Result))
					return Result;
			}
			return false;
		}

		internal static void ReverseDerotation(int InstanceID, Boolean Value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				Prof.WriteValue(SharedResources.GetProgIDRotator(InstanceID), "ReverseDerotation", Value.ToString());
			}
		}

		internal static Boolean CorrectForSlews(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				// Unlike the other alt-az flags, this one defaults to true, both when unset and
				// when the text fails to parse.
				if (Boolean.TryParse(Prof.GetValue(SharedResources.GetProgIDRotator(InstanceID), "CorrectForSlews", string.Empty, true.ToString()), out bool Result))
					return Result;
			}
			return true;
		}

		internal static void CorrectForSlews(int InstanceID, Boolean Value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				Prof.WriteValue(SharedResources.GetProgIDRotator(InstanceID), "CorrectForSlews", Value.ToString());
			}
		}

		internal static Boolean UsePW4Data(int InstanceID)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				if (Boolean.TryParse(Prof.GetValue(SharedResources.GetProgIDRotator(InstanceID), "UsePW4Data", string.Empty, false.ToString()), out bool Result))
					return Result;
			}
			return false;
		}

		internal static void UsePW4Data(int InstanceID, Boolean Value)
		{
			using (Profile Prof = new ASCOM.Utilities.Profile())
			{
				Prof.DeviceType = "Rotator";
				Prof.WriteValue(SharedResources.GetProgIDRotator(InstanceID), "UsePW4Data", Value.ToString());
			}
		}

		public static AltAzEngine.CoreInstance AltAzCores(int InstanceID)
		{
			// The check is on Geminis, not on ActiveAltAzCores. For instance 0 or 1 with no
			// running core, the indexer throws KeyNotFoundException.
			if (Geminis.ContainsKey(InstanceID))
				return ActiveAltAzCores[InstanceID].AltAzCore;

			// remove it if it is in the collection
			if (ActiveAltAzCores.ContainsKey(InstanceID))
			{
				ActiveAltAzCores[InstanceID].Dispose();
				ActiveAltAzCores.Remove(InstanceID);
			}
			throw new Exception(string.Format("Instance {0} is inactive", InstanceID));
		}

		internal static Dictionary<int, ITelescopeV3> Telescopes;
		internal static ITelescopeV3 GetTelescope(int instanceID)
		{
			// The client is created lazily and keeps the ProgID that was read at creation. A later
			// ProgID change takes effect only through ChangeTelescope.
			if (!Telescopes.ContainsKey(instanceID))
			{
				Telescopes.Add(instanceID, new Telescope(TelescopeProgID(instanceID)));
			}
			return Telescopes[instanceID];
		}

		/// <summary>
		/// Only an already cached instance is rebuilt; if none is cached, the next GetTelescope
		/// call picks up the new ID. The old one is disconnected and disposed; errors there are
		/// ignored so the swap always happens.
		/// </summary>
		internal static void ChangeTelescope(int instanceID)
		{
			if (Telescopes.ContainsKey(instanceID))
			{
				try
				{
					// Disconnects before disposing. Errors from either step are ignored so that
					// the replacement still happens.
					Telescopes[instanceID].Connected = false;
					Telescopes[instanceID].Dispose();
				}
				catch { }
				Telescopes.Remove(instanceID);
				Telescopes.Add(instanceID, new Telescope(TelescopeProgID(instanceID)));
			}
		}
		#endregion

		internal static void DisposeAll()
		{
			// Each core is disposed in its own try, so one failure does not stop the rest. The
			// entries stay in the map, and Telescopes is left alone.
			foreach (KeyValuePair<int, AltAzInstance> kv in ActiveAltAzCores)
			{
				try
				{
					kv.Value.Dispose();
				}
				catch { }
			}
		}
	}
}

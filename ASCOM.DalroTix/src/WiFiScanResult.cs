/*
 * Holds one Wi-Fi scan report: firmware versions, scan counters, and the details of a single
 * indexed network. Static XmlSerializer helpers convert any type to and from XML text.
 */
using System.Xml.Serialization;

namespace ASCOM.DalroTix
{
	public class WiFiScanResult
	{
		public string HubFirmwareVersion { get; set; } = "0.0.0";
		public string WiFiFirmwareVersion { get; set; } = "0.0.0";
		public int CurrentNetworkIndex { get; set; }
		public int ScanID { get; set; }
		public int FoundNetworkCount { get; set; }
		public string IndexedNetworkSSID { get; set; } = string.Empty;
		public int IndexedNetworkSecurityMode { get; set; }
		public int IndexedNetworkType { get; set; }
		public int IndexedNetworkSignalStrengh { get; set; }

		public static T Deserialize<T>(string toDeserialize)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
			// XmlSerializer throws InvalidOperationException when the text isn't valid XML for T.
			return (T)xmlSerializer.Deserialize(new System.IO.StringReader(toDeserialize));
		}

		public static string Serialize<T>(T toSerialize)
		{
			var xmlSerializer = new XmlSerializer(typeof(T));
			var stringWriter = new System.IO.StringWriter();

			xmlSerializer.Serialize(stringWriter, toSerialize);

			return stringWriter.ToString();
		}
	}
}

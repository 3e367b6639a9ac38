using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Optec
{
    /// <summary>
    /// Reads the vendor's version document, &lt;Versions&gt;&lt;Product Name=".." Version="1.2.3" Url=".."/&gt;..&lt;/Versions&gt;,
    /// whose Url may be relative to the document.
    /// </summary>
    public class NewVersionChecker
    {
        public static string VersionDocumentUrl { get; set; } =
            Environment.GetEnvironmentVariable("GeminiVersionCheckUrl") ?? "http://www.vendor.example/software/versions.xml";

        /// <summary>The latest version of the named product and its download address; false with the reason in url when unknown.</summary>
        public bool GetLatestVersionInfo(string name, out Version version, out string url)
        {
            version = null;
            try {
                string document;
                using (var client = new WebClient()) document = client.DownloadString(VersionDocumentUrl);
                var product = XDocument.Parse(document).Root.Elements("Product").FirstOrDefault(p => (string)p.Attribute("Name") == name);
                if (product == null) {
                    url = name + " is not listed in " + VersionDocumentUrl;
                    return false;
                }
                version = new Version((string)product.Attribute("Version"));
                url = new Uri(new Uri(VersionDocumentUrl), (string)product.Attribute("Url")).ToString();
                return true;
            }
            catch (Exception ex) {
                url = "The version check at " + VersionDocumentUrl + " failed: " + ex.Message;
                return false;
            }
        }
    }
}

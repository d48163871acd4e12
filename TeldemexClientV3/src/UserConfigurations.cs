/*
 * Keeps the client's settings in one XML file: a DICOM viewer path, a list of user credentials, a
 * list of server configurations, and the last-used server, credential and interface name. The
 * constructor loads the file at once. If the file is missing, it first fills in defaults and
 * writes them out, so the loader can read them straight back. Loading reads fixed XPath locations
 * and builds objects through two attribute-reading helpers. Save rebuilds the whole document from
 * the in-memory state and overwrites the file, using the same element and attribute names the
 * loader expects. The image directory comes from the executable's folder and is never stored in
 * the file.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using TeldemexClientV3Common;

namespace TeldemexClientV3
{
    /// <summary>
    /// Callers change the public lists and the Last properties, then must call Save to keep the
    /// changes. The file is written automatically only when it is first created.
    /// </summary>
    public class UserConfigurations
    {
        /// <summary>
        /// Path of the XML file, fixed at construction and used by the load and by every Save.
        /// </summary>
        private readonly string mstrFilename;
        private readonly List<UserCredentials> userCredentials = new List<UserCredentials>();
        private readonly List<TeldemexServerConfiguration> teldemexServerConfigurations = new List<TeldemexServerConfiguration>();

        /// <summary>
        /// Filled from the LastTeldemexClientConfiguration element; each stays null when that
        /// element lacks the matching child. They are separate objects built from the XML, not
        /// references into the lists.
        /// </summary>
        private UserCredentials lastUserCredentials = null;
        private TeldemexServerConfiguration lastTeldemexServerConfiguration = null;
        private string lastTeldemexInterfaceName = null;
        public string LastTeldemexInterfaceName
        {
            get { return lastTeldemexInterfaceName; }
            set { lastTeldemexInterfaceName = value; }
        }
        public TeldemexServerConfiguration LastTeldemexServerConfiguration
        {
            get { return lastTeldemexServerConfiguration; }
            set { lastTeldemexServerConfiguration = value; }
        }
        public UserCredentials LastUserCredentials
        {
            get { return lastUserCredentials; }
            set { lastUserCredentials = value; }
        }
        /// <summary>
        /// Returns the live list, so additions or removals made by callers change what the next
        /// Save writes.
        /// </summary>
        public List<TeldemexServerConfiguration> TeldemexServerConfigurations
        {
            get { return teldemexServerConfigurations; }
        }
        public List<UserCredentials> UserCredentials
        {
            get { return userCredentials; }
        }

        private string dicomViewerPath;
        public string DicomViewerPath
        {
            get { return dicomViewerPath; }
            set { dicomViewerPath = value; }
        }

        /// <summary>
        /// Set only in PopulateDefault from the executable's folder. Save does not write it and
        /// LoadData does not read it from the file.
        /// </summary>
        private string mstrImageDirectory;
        public string ImageDirectory
        {
            get { return mstrImageDirectory; }
            set { mstrImageDirectory = value; }
        }

        /// <summary>
        /// Loading runs here, so constructing may create the image folder and the file, and throws
        /// if the file can't be read or parsed.
        /// </summary>
        public UserConfigurations(string filename)
        {
            mstrFilename = filename;
            LoadData();
        }


        private void LoadData()
        {
            //      if file doesn't exist then create file                                                               
            if (!File.Exists(mstrFilename))
            {
                // Defaults are written before the load below, so the file exists and holds a
                // Settings element for the XPath reads.
                PopulateDefault();
                Save();
            }
            else
            {
                // Runs even for an existing file, to set the image directory and create it. The
                // sample credential it adds is removed by the Clear below, and the viewer path it
                // sets is replaced from the file.
                PopulateDefault();
            }
            //      load file
            userCredentials.Clear();
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, loading fetches no external DTDs or entities that the file refers
            // to.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(mstrFilename);
            XmlNode settingsNode = xmlDocument.SelectSingleNode("/TELDEMEXClientV3Configuration/Settings");
            // The file must hold a Settings element with a DICOMViewerPath attribute, because the
            // value is read with no null check and a missing one throws.
            dicomViewerPath = settingsNode.Attributes["DICOMViewerPath"].Value;

            XmlNodeList userCredentialNodes = xmlDocument.SelectNodes("/TELDEMEXClientV3Configuration/UserCredentials/UserCredential");
            foreach (XmlNode userCredentialNode in userCredentialNodes) {
                userCredentials.Add(LoadUserCredentials(userCredentialNode));
            }
            // This list is not cleared first. It is empty here because LoadData runs only from the
            // constructor and PopulateDefault does not touch it.
            XmlNodeList teldemexServerConfigurationNodes = xmlDocument.SelectNodes("/TELDEMEXClientV3Configuration/TeldemexServerConfigurations/TeldemexServerConfiguration");
            foreach (XmlNode teldemexServerConfigurationNode in teldemexServerConfigurationNodes)
            {
                teldemexServerConfigurations.Add(LoadTeldemexServerConfiguration(teldemexServerConfigurationNode));
            }

            // SelectSingleNode returns the first match or null. On null the field keeps its value,
            // which is null on a new instance.
            XmlNode lastTeldemexServerConfigurationNode = xmlDocument.SelectSingleNode("/TELDEMEXClientV3Configuration/LastTeldemexClientConfiguration/TeldemexServerConfiguration");
            if (lastTeldemexServerConfigurationNode != null)
            {
                lastTeldemexServerConfiguration = LoadTeldemexServerConfiguration(lastTeldemexServerConfigurationNode);
            }
            XmlNode lastUserCredentialNode = xmlDocument.SelectSingleNode("/TELDEMEXClientV3Configuration/LastTeldemexClientConfiguration/UserCredential");
            if (lastUserCredentialNode != null)
            {
                lastUserCredentials = LoadUserCredentials(lastUserCredentialNode);
            }
            XmlNode lastTeldemexInterfaceNameNode = xmlDocument.SelectSingleNode("/TELDEMEXClientV3Configuration/LastTeldemexClientConfiguration/TeldemexInterface");
            if (lastTeldemexInterfaceNameNode != null)
            {
                // InnerText joins all text under the element; Save writes it as a single text
                // node.
                lastTeldemexInterfaceName = lastTeldemexInterfaceNameNode.InnerText;
            }
        }

        /// <summary>
        /// Matches attribute names exactly, including case. Unknown attributes are skipped and
        /// missing ones stay empty strings, so an element with no attributes yields a credential of
        /// empty values. The seventh constructor argument is always passed empty.
        /// </summary>
        private UserCredentials LoadUserCredentials(XmlNode userCredentialNode)
        {
            string duz = "";
            string name = "";
            string siteName = "";
            string siteNumber = "";
            string ssn = "";
            string cacheLocationId = "";

            foreach (XmlAttribute xmlAttribute in userCredentialNode.Attributes)
            {
                switch (xmlAttribute.Name)
                {
                    case "duz":
                        duz = xmlAttribute.Value;
                        break;
                    case "name":
                        name = xmlAttribute.Value;
                        break;
                    case "siteName":
                        siteName = xmlAttribute.Value;
                        break;
                    case "siteNumber":
                        siteNumber = xmlAttribute.Value;
                        break;
                    case "ssn":
                        ssn = xmlAttribute.Value;
                        break;
                    case "cacheLocationId":
                        cacheLocationId = xmlAttribute.Value;
                        break;
                    default:
                        break;
                }
            }
            return new UserCredentials(duz, name, siteName, siteNumber, ssn, cacheLocationId, "");
        }

        private TeldemexServerConfiguration LoadTeldemexServerConfiguration(XmlNode teldemexServerConfigurationNode)
        {
            string server = "";
            int port = 0;
            string name = "";

            foreach (XmlAttribute tscNodeAttribute in teldemexServerConfigurationNode.Attributes)
            {
                switch (tscNodeAttribute.Name)
                {
                    case "Server":
                        server = tscNodeAttribute.Value;
                        break;
                    // An empty Port keeps 0. Otherwise int.Parse must succeed: "8080" gives 8080,
                    // "abc" throws FormatException, and a value above Int32.MaxValue throws
                    // OverflowException.
                    case "Port":
                        if (tscNodeAttribute.Value.Length > 0)
                            port = int.Parse(tscNodeAttribute.Value);
                        break;
                    case "Name":
                        name = tscNodeAttribute.Value;
                        break;
                    default:
                        break;
                }
            }
            return new TeldemexServerConfiguration(server, port, name);
        }

        /// <summary>
        /// Appends one TeldemexServerConfiguration element under parentNode; it serves both the
        /// server list and the last-used node. Port is written with ToString, so it parses back
        /// through int.Parse in the loader.
        /// </summary>
        private void SaveTeldemexServerConfiguration(TeldemexServerConfiguration teldemexServerConfiguration, XmlNode parentNode)
        {
            XmlDocument xmlDocument = parentNode.OwnerDocument;
            XmlNode tscNode = xmlDocument.CreateElement("TeldemexServerConfiguration");
            parentNode.AppendChild(tscNode);

            XmlAttribute tscNodeAttribute = xmlDocument.CreateAttribute("Server");
            tscNodeAttribute.Value = teldemexServerConfiguration.Server;
            tscNode.Attributes.Append(tscNodeAttribute);
            tscNodeAttribute = xmlDocument.CreateAttribute("Port");
            tscNodeAttribute.Value = teldemexServerConfiguration.Port.ToString();
            tscNode.Attributes.Append(tscNodeAttribute);
            tscNodeAttribute = xmlDocument.CreateAttribute("Name");
            tscNodeAttribute.Value = teldemexServerConfiguration.Name;
            tscNode.Attributes.Append(tscNodeAttribute);
        }

        /// <summary>
        /// Writes the six attributes that LoadUserCredentials reads. Any seventh value given to the
        /// constructor is not saved, so it comes back empty after a reload.
        /// </summary>
        private void SaveUserCredentials(UserCredentials userCredential, XmlNode parentNode)
        {
            XmlDocument xmlDocument = parentNode.OwnerDocument;
            XmlNode ucNode = xmlDocument.CreateElement("UserCredential");
            parentNode.AppendChild(ucNode);

            XmlAttribute ucNodeAttribute = xmlDocument.CreateAttribute("duz");
            ucNodeAttribute.Value = userCredential.Duz;
            ucNode.Attributes.Append(ucNodeAttribute);
            ucNodeAttribute = xmlDocument.CreateAttribute("name");
            ucNodeAttribute.Value = userCredential.Name;
            ucNode.Attributes.Append(ucNodeAttribute);
            ucNodeAttribute = xmlDocument.CreateAttribute("siteName");
            ucNodeAttribute.Value = userCredential.SiteName;
            ucNode.Attributes.Append(ucNodeAttribute);
            ucNodeAttribute = xmlDocument.CreateAttribute("siteNumber");
            ucNodeAttribute.Value = userCredential.SiteNumber;
            ucNode.Attributes.Append(ucNodeAttribute);
            ucNodeAttribute = xmlDocument.CreateAttribute("ssn");
            ucNodeAttribute.Value = userCredential.Ssn;
            ucNode.Attributes.Append(ucNodeAttribute);
            ucNodeAttribute = xmlDocument.CreateAttribute("cacheLocationId");
            ucNodeAttribute.Value = userCredential.CacheLocationId;
            ucNode.Attributes.Append(ucNodeAttribute);
        }

        /// <summary>
        /// Sets defaults in place and appends one sample credential. The image directory is the
        /// executable's folder plus \images: C:\App\Client.exe gives C:\App\images. CreateDirectory
        /// also makes any missing parent folders.
        /// </summary>
        private void PopulateDefault()
        {
            dicomViewerPath = @"C:\Program Files\Vista\Imaging\MAG_DCMView.exe";
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            mstrImageDirectory = fileInfo.Directory.FullName + @"\images";
            //create image directory if it doesn't exist
            if (!Directory.Exists(mstrImageDirectory))
            {
                Directory.CreateDirectory(mstrImageDirectory);
            }
            
            userCredentials.Add(new UserCredentials("126", "PROVIDER,SAMPLE", "SALT LAKE CITY", "660", "000000000", "", ""));
        }

        /// <summary>
        /// Builds a new document from scratch and overwrites the file, so anything in the file that
        /// this class does not hold is dropped. Elements come in this order: Settings,
        /// UserCredentials, TeldemexServerConfigurations, then LastTeldemexClientConfiguration.
        /// </summary>
        public void Save()
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode teldemexClientConfigurationNode = xmlDocument.CreateElement("TELDEMEXClientV3Configuration");
            xmlDocument.AppendChild(teldemexClientConfigurationNode);
            XmlNode settingsNode = xmlDocument.CreateElement("Settings");
            teldemexClientConfigurationNode.AppendChild(settingsNode);
            XmlAttribute settingsNodeAttribute = xmlDocument.CreateAttribute("DICOMViewerPath");
            settingsNodeAttribute.Value = dicomViewerPath;
            settingsNode.Attributes.Append(settingsNodeAttribute);

            XmlNode userCredentialsNode = xmlDocument.CreateElement("UserCredentials");
            teldemexClientConfigurationNode.AppendChild(userCredentialsNode);
            foreach (UserCredentials userCredential in userCredentials)
            {
                SaveUserCredentials(userCredential, userCredentialsNode);
            }
            XmlNode teldemexServersNode = xmlDocument.CreateElement("TeldemexServerConfigurations");
            teldemexClientConfigurationNode.AppendChild(teldemexServersNode);
            foreach (TeldemexServerConfiguration teldemexServerConfiguration in teldemexServerConfigurations)
            {
                SaveTeldemexServerConfiguration(teldemexServerConfiguration, teldemexServersNode);
            }
            // This element is always written, even when empty. Null Last values are left out, and
            // LoadData reads them back as null.
            XmlNode lastNode = xmlDocument.CreateElement("LastTeldemexClientConfiguration");
            teldemexClientConfigurationNode.AppendChild(lastNode);
            if (lastTeldemexServerConfiguration != null)
            {
                SaveTeldemexServerConfiguration(lastTeldemexServerConfiguration, lastNode);
            }
            if (lastUserCredentials != null)
            {
                SaveUserCredentials(lastUserCredentials, lastNode);
            }
            if (lastTeldemexInterfaceName != null)
            {
                XmlNode teldemexNode = xmlDocument.CreateElement("TeldemexInterface");
                lastNode.AppendChild(teldemexNode);
                XmlText valueNode = xmlDocument.CreateTextNode(lastTeldemexInterfaceName);
                teldemexNode.AppendChild(valueNode);
            }
            xmlDocument.Save(mstrFilename);
        }
    }
}

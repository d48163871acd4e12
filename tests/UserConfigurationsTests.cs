/*
 * xUnit tests for how UserConfigurations reads and writes its XML settings file. The constructor,
 * run once per test, makes a fresh random directory under the temp path, and Dispose removes it
 * with its contents, so no test sees another's file. The tests cover a missing file being created
 * with defaults, a hand-written file being read in full, and a Save followed by a fresh load.
 */
using System.IO;

using TeldemexClientV3;
using TeldemexClientV3Common;
using Xunit;

// Mono 6.8 can crash when several test classes load types at once: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class UserConfigurationsTests : System.IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string filename;

        public UserConfigurationsTests()
        {
            Directory.CreateDirectory(directory);
            filename = Path.Combine(directory, "client.xml");
        }

        public void Dispose()
        {
            // Passing true deletes the files inside too; without it Directory.Delete throws on a
            // non-empty directory.
            Directory.Delete(directory, true);
        }

        [Fact]
        public void MissingFileIsWrittenWithDefaults()
        {
            // No file exists yet, so the constructor writes one; the asserts show it holds a
            // viewer path, an existing image directory, one sample credential and no servers.
            UserConfigurations userConfigurations = new UserConfigurations(filename);

            Assert.True(File.Exists(filename));
            Assert.True(Directory.Exists(userConfigurations.ImageDirectory));
            Assert.Equal(@"C:\Program Files\Vista\Imaging\MAG_DCMView.exe", userConfigurations.DicomViewerPath);
            UserCredentials sample = Assert.Single(userConfigurations.UserCredentials);
            Assert.Equal("PROVIDER,SAMPLE[126] @ 660", sample.ToString());
            Assert.Equal("SALT LAKE CITY", sample.SiteName);
            Assert.Empty(userConfigurations.TeldemexServerConfigurations);
        }

        [Fact]
        public void ExistingFileLoadsEveryEntryAndTheLastChoices()
        {
            // The last-used server and credential appear as full copies inside
            // LastTeldemexClientConfiguration rather than as references to list entries, and the
            // interface name is element text.
            File.WriteAllText(filename,
                "<TELDEMEXClientV3Configuration><Settings DICOMViewerPath=\"viewer.exe\" />" +
                "<UserCredentials><UserCredential duz=\"42\" name=\"TEST,USER\" siteName=\"A\" siteNumber=\"500\" ssn=\"1\" cacheLocationId=\"c\" />" +
                "<UserCredential duz=\"7\" name=\"OTHER,USER\" siteName=\"B\" siteNumber=\"501\" ssn=\"2\" cacheLocationId=\"\" /></UserCredentials>" +
                "<TeldemexServerConfigurations><TeldemexServerConfiguration Server=\"one\" Port=\"9980\" Name=\"First\" />" +
                "<TeldemexServerConfiguration Server=\"two\" Port=\"\" Name=\"Second\" /></TeldemexServerConfigurations>" +
                "<LastTeldemexClientConfiguration><TeldemexServerConfiguration Server=\"two\" Port=\"\" Name=\"Second\" />" +
                "<UserCredential duz=\"7\" name=\"OTHER,USER\" siteName=\"B\" siteNumber=\"501\" ssn=\"2\" cacheLocationId=\"\" />" +
                "<TeldemexInterface>Rest</TeldemexInterface></LastTeldemexClientConfiguration></TELDEMEXClientV3Configuration>");

            UserConfigurations userConfigurations = new UserConfigurations(filename);

            Assert.Equal("viewer.exe", userConfigurations.DicomViewerPath);
            Assert.Equal(new[] { "TEST,USER[42] @ 500", "OTHER,USER[7] @ 501" }, userConfigurations.UserCredentials.ConvertAll(c => c.ToString()));
            Assert.Equal("c", userConfigurations.UserCredentials[0].CacheLocationId);
            Assert.Equal(new[] { "First", "Second" }, userConfigurations.TeldemexServerConfigurations.ConvertAll(s => s.ToString()));
            Assert.Equal(9980, userConfigurations.TeldemexServerConfigurations[0].Port);
            // The second server's empty Port attribute loads as 0 rather than failing.
            Assert.Equal(0, userConfigurations.TeldemexServerConfigurations[1].Port);
            Assert.Equal("two", userConfigurations.LastTeldemexServerConfiguration.Server);
            Assert.Equal("OTHER,USER[7] @ 501", userConfigurations.LastUserCredentials.ToString());
            Assert.Equal("Rest", userConfigurations.LastTeldemexInterfaceName);
        }

        [Fact]
        public void SaveWritesBackWhatWasSet()
        {
            // Starts from a defaults file, so the sample credential sits at index 0 and the
            // credential added below lands at index 1, which the last-used choice picks.
            UserConfigurations userConfigurations = new UserConfigurations(filename);
            userConfigurations.DicomViewerPath = "viewer.exe";
            userConfigurations.UserCredentials.Add(new UserCredentials("42", "TEST,USER", "A", "500", "1", "c", ""));
            userConfigurations.TeldemexServerConfigurations.Add(new TeldemexServerConfiguration("one", 9980, "First"));
            userConfigurations.LastTeldemexServerConfiguration = userConfigurations.TeldemexServerConfigurations[0];
            userConfigurations.LastUserCredentials = userConfigurations.UserCredentials[1];
            userConfigurations.LastTeldemexInterfaceName = "Rest";
            userConfigurations.Save();

            // A second instance reads the file anew, so every assert below checks what Save wrote,
            // not state held in memory.
            UserConfigurations reloaded = new UserConfigurations(filename);

            Assert.Equal("viewer.exe", reloaded.DicomViewerPath);
            // The sample stays ahead of the added credential, so list order survives the round
            // trip.
            Assert.Equal(new[] { "PROVIDER,SAMPLE[126] @ 660", "TEST,USER[42] @ 500" }, reloaded.UserCredentials.ConvertAll(c => c.ToString()));
            Assert.Equal("c", reloaded.UserCredentials[1].CacheLocationId);
            TeldemexServerConfiguration server = Assert.Single(reloaded.TeldemexServerConfigurations);
            // Server, port and name come back as set, with the port still a number.
            Assert.Equal("one:9980 First", server.Server + ":" + server.Port + " " + server.Name);
            // The last-used server comes back by its content, matching the single saved server.
            Assert.Equal("First", reloaded.LastTeldemexServerConfiguration.Name);
            Assert.Equal("TEST,USER[42] @ 500", reloaded.LastUserCredentials.ToString());
            Assert.Equal("Rest", reloaded.LastTeldemexInterfaceName);
        }
    }
}

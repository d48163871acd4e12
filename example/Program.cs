/*
 * Loads the settings file named by the first argument, optionally adds one server and saves, then
 * prints the viewer path, image directory, every credential and server, and whichever last-used
 * values are non-null.
 */
using System;

using TeldemexClientV3;
using TeldemexClientV3Common;

namespace Example
{
    /// <summary>
    /// Loads a client settings file, adds a server when one is given and makes it the last used,
    /// then prints what the file holds.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Only one argument (file) or four (file, server, port, name) are accepted; any other
            // count prints the usage line and returns before the file is opened.
            if (args.Length != 1 && args.Length != 4)
            {
                Console.WriteLine("usage: Example.exe FILE [SERVER PORT NAME]");
                return;
            }
            UserConfigurations userConfigurations = new UserConfigurations(args[0]);
            if (args.Length == 4)
            {
                // int.Parse throws on a non-numeric port, ending the program before anything is
                // added or saved.
                TeldemexServerConfiguration teldemexServerConfiguration = new TeldemexServerConfiguration(args[1], int.Parse(args[2]), args[3]);
                userConfigurations.TeldemexServerConfigurations.Add(teldemexServerConfiguration);
                userConfigurations.LastTeldemexServerConfiguration = teldemexServerConfiguration;
                // Marks the first stored credential as the last used; a file written with defaults
                // holds one sample credential, so index 0 exists there.
                userConfigurations.LastUserCredentials = userConfigurations.UserCredentials[0];
                // Writes the new server and both last-used choices back to the same file; the
                // printing below reads the in-memory values.
                userConfigurations.Save();
            }

            Console.WriteLine("DICOM viewer: " + userConfigurations.DicomViewerPath);
            Console.WriteLine("Image directory: " + userConfigurations.ImageDirectory);
            foreach (UserCredentials userCredentials in userConfigurations.UserCredentials)
            {
                Console.WriteLine("User credential: " + userCredentials);
            }
            foreach (TeldemexServerConfiguration teldemexServerConfiguration in userConfigurations.TeldemexServerConfigurations)
            {
                Console.WriteLine("Server: " + teldemexServerConfiguration.Name + " " + teldemexServerConfiguration.Server + ":" + teldemexServerConfiguration.Port);
            }
            if (userConfigurations.LastTeldemexServerConfiguration != null)
            {
                Console.WriteLine("Last server: " + userConfigurations.LastTeldemexServerConfiguration);
            }
            if (userConfigurations.LastUserCredentials != null)
            {
                Console.WriteLine("Last user credential: " + userConfigurations.LastUserCredentials);
            }
            if (userConfigurations.LastTeldemexInterfaceName != null)
            {
                Console.WriteLine("Last interface: " + userConfigurations.LastTeldemexInterfaceName);
            }
        }
    }
}

/*
 * Adds client-side settings to the server address and port: the folder where images are saved, a
 * DICOM viewer path and a client version, all null until set.
 */
namespace TeldemexClientV3Common
{
    public class TeldemexConfiguration : TeldemexServerConfiguration
    {
        private string mstrDicomViewerPath;
        private string mstrImageDirectory;
		private string mstrClientVersion;

		public string ClientVersion
		{
			get
			{
				return mstrClientVersion;
			}
			set
			{
				mstrClientVersion = value;
			}
		}


        /// <summary>
        /// AbstractBaseMethod.GetNewFilename joins this with a backslash and a tick count, so it
        /// must be set before any filename is generated.
        /// </summary>
        public string ImageDirectory
        {
            get
            {
                return mstrImageDirectory;
            }
            set
            {
                mstrImageDirectory = value;
            }
        }

        public string DicomViewerPath
        {
            get
            {
                return mstrDicomViewerPath;
            }
            set
            {
                mstrDicomViewerPath = value;
            }
        }

        public TeldemexConfiguration(string server, int port) : base(server, port)
        {
        }
    }
}

/*
 * Holds a server address and port, fixed at construction, plus a display name that can be changed
 * later.
 */
namespace TeldemexClientV3Common
{
    public class TeldemexServerConfiguration
    {
        protected readonly string mstrServer;
        protected readonly int mintPort;
        private string mstrName;

        public string Server
        {
            get
            {
                return mstrServer;
            }
        }

        public int Port
        {
            get
            {
                return mintPort;
            }
        }

        public string Name
        {
            get
            {
                return mstrName;
            }
            set
            {
                this.mstrName = value;
            }
        }

        /// <summary>
        /// Returns Name, which is null when the two-argument constructor was used and no name has
        /// been set since.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public TeldemexServerConfiguration(string server, int port)
        {
            mstrServer = server;
            mintPort = port;
        }

        /// <summary>
        /// Chains to the two-argument constructor so address and port are stored in one place, then
        /// adds the name.
        /// </summary>
        public TeldemexServerConfiguration(string server, int port, string name) : this(server, port)
        {
            mstrName = name;
        }

    }
}

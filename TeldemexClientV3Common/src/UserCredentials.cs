/*
 * Holds a user's identity and site data, which cannot change after construction;
 * AbstractBaseMethod turns it into credentials_ parameters and rebuilds it from them, sending
 * BseToken as credentials_securityToken and leaving Duz null when that parameter is absent.
 */
namespace TeldemexClientV3Common
{
    public class UserCredentials
    {
        private readonly string duz;
        private readonly string name;
        private readonly string siteName;
        private readonly string siteNumber;
        private readonly string ssn;
        private readonly string cacheLocationId;
        private readonly string bseToken;

        public string Duz
        {
            get
            {
                return duz;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string SiteName
        {
            get
            {
                return siteName;
            }
        }

        public string SiteNumber
        {
            get
            {
                return siteNumber;
            }
        }

        public string Ssn
        {
            get
            {
                return ssn;
            }
        }

        public string CacheLocationId
        {
            get
            {
                return cacheLocationId;
            }
        }

        public string BseToken
        {
            get
            {
                return bseToken;
            }
        }

        /// <summary>
        /// Mind the order: duz first, name second, and cacheLocationId before bseToken; every
        /// argument is a string, so swapped arguments compile without error.
        /// </summary>
        public UserCredentials(string duz, string name, string siteName, string siteNumber, string ssn, string cacheLocationId, string bseToken)
        {
            this.duz = duz;
            this.name = name;
            this.siteName = siteName;
            this.siteNumber = siteNumber;
            this.ssn = ssn;
            this.cacheLocationId = cacheLocationId;
            this.bseToken = bseToken;
        }

        /// <summary>
        /// Leaves out ssn and tokens; e.g. name Smith, duz 42, site 500 gives "Smith[42] @ 500",
        /// and a null duz gives "Smith[] @ 500".
        /// </summary>
        public override string ToString()
        {
            return name + "[" + duz + "] @ " + SiteNumber;
        }
    }
}

namespace TeldemexClientV3Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Base for request methods: holds the signed-in user's details and server settings, builds the
    /// parameters every call shares, and logs through an optional delegate.
    /// </summary>
    public abstract class AbstractBaseMethod
    {
        /// <summary>
        /// Logging stays off with this constructor until setLogMsg is called.
        /// </summary>
        public AbstractBaseMethod(UserCredentials userCredentials, TeldemexConfiguration teldemexConfiguration): this(userCredentials, teldemexConfiguration, null)
        {
        }

        /// <summary>
        /// user credentials
        /// </summary>
        protected UserCredentials userCredentials = null;
        /// <summary>
        /// standard configuration for a TELDEMEX server
        /// </summary>
        protected TeldemexConfiguration teldemexConfiguration = null;
        //
        // settable optional parameters
        /// <summary>
        /// optional parameter: a given transaction id to associate with a rest call thus it can grouped 
        /// into the same transaction for logging and reporting
        /// </summary>
        protected readonly string parameterTransactionId = "transactionId";

        /// <summary>
        /// When null, LogMsg silently drops messages.
        /// </summary>
        protected event LogMsgDelegate OnLogMsgEvent = null;

        /// <summary>
        /// constructor
        /// </summary>
        public AbstractBaseMethod(UserCredentials userCredentials, TeldemexConfiguration teldemexConfiguration, LogMsgDelegate logMsgDelegate)

        {
            this.userCredentials = userCredentials;
            this.teldemexConfiguration = teldemexConfiguration;
            this.OnLogMsgEvent = logMsgDelegate;
        }

        // get the optional transaction id parameter to be used by all methods...
        protected MethodParameter GetTransactionIdParameter()
        {
            // The first value and the regenerate delegate both come from GetTransactionId, so
            // every value is a fresh GUID and separate calls don't share an id.
            return new AutogeneratingMethodParameter(parameterTransactionId, true, GetTransactionId(), MethodParameterType.stringType, new AutoGenerateNewValueDelegate(this.GetTransactionId));
        }

        private string GetTransactionId()
        {
            // Default GUID format: 36 characters, hex digits in groups of 8-4-4-4-12.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// get a new a file name parameter value for the ParameterName defined
        /// </summary>
        protected MethodParameter GetFilenameParameter(string parameterName)
        {
            return new AutogeneratingMethodParameter(parameterName, true, this.GetNewFilename(), MethodParameterType.saveFileType, new AutoGenerateNewValueDelegate(this.GetNewFilename));
        }

        // generate a new filename based on the configurat
        protected string GetNewFilename()
        {
            // Ticks count 100-nanosecond steps, so two calls inside the same tick give the same
            // name. No extension is added. An ImageDirectory ending in a backslash gives a doubled
            // separator. teldemexConfiguration must not be null.
            return teldemexConfiguration.ImageDirectory + "\\" + DateTime.Now.Ticks;
        }

        /// <summary>
        /// validate UserCredentials for required parameters
        /// </summary>
        protected bool ValidateCredentials(Dictionary<string, MethodParameter> values)
        {
            if (values == null)
                return false;

            // Only the key's presence is checked, not its value.
            if (!values.ContainsKey("credentials_fullName"))
            {
                return false;
            }
            // duz is not required to be valid... we want to allow searching for patients without being logged in...
            return true;
        }

        protected bool CheckParameterExists(Dictionary<string, MethodParameter> values, string parameter)
        {
            // values must not be null.
            return values.ContainsKey(parameter);
        }

        protected bool CheckParameterNotEmptyOrNull(Dictionary<string, MethodParameter> values, string parameter)
        {
            if (!values.ContainsKey(parameter))
                return false;
            MethodParameter param = values[parameter];
            // A key that is present but holds a null or empty value counts as missing.
            return !String.IsNullOrEmpty(param.ParameterValue);
        }

        /// <summary>
        /// validate all required parameters are in the array
        /// </summary>
        protected bool ValidateRequiredParameters(Dictionary<string, MethodParameter> values)
        {
            // Only Required entries are checked. An empty dictionary passes.
            foreach (string key in values.Keys)
            {
                MethodParameter param = values[key];
                if ( param.Required )
                {
                    if (String.IsNullOrEmpty(param.ParameterValue))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// include the UserCredential parameters in a Dictionary
        /// </summary>
        protected Dictionary<string, MethodParameter> getCredentialsParameters()
        {
            return getCredentialsParameters(true);
        }
        protected Dictionary<string, MethodParameter> getCredentialsParameters(bool includeDuz)
        {
            Dictionary<string, MethodParameter> parameters = new Dictionary<string, MethodParameter>();
            // userCredentials must be set. Core fields are marked required, while token and cache
            // location are optional, so ValidateRequiredParameters accepts them empty.
            parameters.Add("credentials_fullName", new MethodParameter("credentials_fullName", true, userCredentials.Name));
            // With includeDuz false, no duz entry is added and GetUserCredentialsFromParameters
            // then leaves duz null.
            if (includeDuz)
            {
                parameters.Add("credentials_duz", new MethodParameter("credentials_duz", true, userCredentials.Duz));
            }
            parameters.Add("credentials_ssn", new MethodParameter("credentials_ssn", true, userCredentials.Ssn));
            parameters.Add("credentials_siteName", new MethodParameter("credentials_siteName", true, userCredentials.SiteName));
            parameters.Add("credentials_siteNumber", new MethodParameter("credentials_siteNumber", true, userCredentials.SiteNumber));
            //v2.5
            parameters.Add("credentials_securityToken", new MethodParameter("credentials_securityToken", false, userCredentials.BseToken));
            parameters.Add("credentials_cacheLocationId", new MethodParameter("credentials_cacheLocationId", false, userCredentials.CacheLocationId));

            return parameters;
        }

        //v2.5 - changes for adding the cacheLocationId, bseToken to the HTTPHeader creation
        protected UserCredentials GetUserCredentialsFromParameters(Dictionary<string, MethodParameter> values)
        {
            // Every key except credentials_duz must be present or the indexer throws
            // KeyNotFoundException. That includes the two optional ones, which
            // getCredentialsParameters always adds.
            string fullName = values["credentials_fullName"].ParameterValue;
            string duz = null;
            if (values.ContainsKey("credentials_duz"))
                duz = values["credentials_duz"].ParameterValue;
            string ssn = values["credentials_ssn"].ParameterValue;
            string siteName = values["credentials_siteName"].ParameterValue;
            string siteNumber = values["credentials_siteNumber"].ParameterValue;
            //v2.5
            string bseToken = values["credentials_securityToken"].ParameterValue;
            string cacheLocationId = values["credentials_cacheLocationId"].ParameterValue;
            // Argument order is duz, name, siteName, siteNumber, ssn, cacheLocationId, bseToken.
            return new UserCredentials(duz, fullName, siteName, siteNumber, ssn, cacheLocationId, bseToken);
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Returns the text between the first beginning delimiter and the next ending delimiter
        /// after it. A null delimiter means the start or the end of the string. Returns null if str
        /// is null or a delimiter isn't found. Example: "a[xy]b" with "[" and "]" gives leftIndex 1
        /// and rightIndex 4, so Substring(2, 2) is "xy".
        /// </summary>
        protected string extractPiece(string str, string beginingDelimiter, string endingDelimiter)
        {
            if (str == null)
                return null;
            int leftIndex = 0;
            int beginingLength = 0;
            if (beginingDelimiter != null)
            {
                leftIndex = str.IndexOf(beginingDelimiter);
                beginingLength = beginingDelimiter.Length;
            }
            if (leftIndex < 0)
                return null;

            int rightIndex = str.Length;
            if (endingDelimiter != null)
            {
                rightIndex = str.IndexOf(endingDelimiter, leftIndex + beginingLength); 
            }

            if (rightIndex < 0)
                return null;

            return str.Substring(leftIndex + beginingLength, rightIndex - leftIndex - beginingLength);
        }

        /**
         * v2.5: set the log msg delegate after it's been constructed. 
         */
        public void setLogMsg(LogMsgDelegate logMsgDelegate)
        {
            // Replaces any earlier delegate rather than adding to it.
            this.OnLogMsgEvent = logMsgDelegate;
        }

        /// <summary>
        /// No-op when no delegate is set.
        /// </summary>
        protected void LogMsg(string msg, bool isError)
        {
            if (this.OnLogMsgEvent != null)
            {
                OnLogMsgEvent(msg, isError);
            }
        }

        protected void LogMsg(string msg)
        {
            if (this.OnLogMsgEvent != null)
            {
                OnLogMsgEvent(msg, false);
            }
        }

        public string getWorkstationHostname()
        {
            // Local machine's NetBIOS name.
            return Environment.MachineName;
        }

    }
}

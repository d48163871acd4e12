/*
 * Holds a request parameter's name, required flag, type and value behind read-only properties; the
 * constructors set all four once, and afterwards only the value can change, when a subclass such
 * as AutogeneratingMethodParameter writes the protected field.
 */
namespace TeldemexClientV3Common
{
    /// <summary>
    /// A named value handed to a request method. A Required one must not be null or empty.
    /// </summary>
    public class MethodParameter
    {
        private readonly string parameterName;
        private readonly bool required;
        private readonly MethodParameterType parameterType;
        /// <summary>
        /// Protected and not readonly so AutogeneratingMethodParameter.AutoGenerateNewValue can
        /// overwrite it; ParameterValue then returns the new value.
        /// </summary>
        protected string parameterValue;

        public string ParameterName
        {
            get
            {
                return parameterName;
            }
        }

        public bool Required
        {
            get
            {
                return required;
            }
        }

        public string ParameterValue
        {
            get
            {
                return parameterValue;
            }
        }

        public MethodParameterType ParameterType
        {
            get
            {
                return parameterType;
            }
        }

        /// <summary>
        /// Chains to the four-argument constructor with stringType, so a parameter built this way
        /// is plain text.
        /// </summary>
        public MethodParameter(string parameterName, bool required, string parameterValue) : this(parameterName, required, parameterValue, MethodParameterType.stringType)
        {
        }

        public MethodParameter(string parameterName, bool required, string parameterValue, MethodParameterType parameterType)
        {
            this.parameterName = parameterName;
            this.required = required;
            this.parameterValue = parameterValue;
            this.parameterType = parameterType;
        }
    }
}

namespace TeldemexClientV3Common
{
    /// <summary>
    /// A MethodParameter that can replace its value with a fresh one from its delegate, e.g. a new
    /// transaction id or file name for every call.
    /// </summary>
    public class AutogeneratingMethodParameter : MethodParameter
    {
        private readonly AutoGenerateNewValueDelegate autoGenerateNewValueDelegate;

        public AutogeneratingMethodParameter(string parameterName, bool required, string parameterValue, MethodParameterType parameterType, AutoGenerateNewValueDelegate autoGenerateNewValueDelegate) : base(parameterName, required, parameterValue, parameterType)
        {
            this.autoGenerateNewValueDelegate = autoGenerateNewValueDelegate;
        }

        /// <summary>
        /// Replaces ParameterValue with a new value from the delegate.
        /// </summary>
        public void AutoGenerateNewValue()
        {
            parameterValue = autoGenerateNewValueDelegate();
        }
    }
}

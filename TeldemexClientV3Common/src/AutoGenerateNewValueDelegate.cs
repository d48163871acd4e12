namespace TeldemexClientV3Common
{
    /// <summary>
    /// Makes a fresh value for an AutogeneratingMethodParameter.
    /// </summary>
    public delegate string AutoGenerateNewValueDelegate();
}

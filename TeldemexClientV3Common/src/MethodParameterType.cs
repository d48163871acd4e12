namespace TeldemexClientV3Common
{
    /// <summary>
    /// What a MethodParameter's value stands for: plain text or the name of a file to save to.
    /// </summary>
    public enum MethodParameterType
    {
        stringType,
        saveFileType
    }
}

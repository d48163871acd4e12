namespace TeldemexClientV3Common
{
    /// <summary>
    /// Receives a request method's log messages; isError marks the failures.
    /// </summary>
    public delegate void LogMsgDelegate(string msg, bool isError);
}

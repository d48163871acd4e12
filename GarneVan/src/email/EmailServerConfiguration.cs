/*
 * Holds a fixed choice between sending mail through a named SMTP server and using the IIS pickup
 * directory. The private constructor means instances can only come from the two factory methods.
 */
namespace GarneVan.email
{
  public class EmailServerConfiguration
  {
    private readonly string mstrSmtpServer;
    private readonly bool mbUseIIS;

    public string SmtpServer { get { return mstrSmtpServer; } }
    public bool UseIIS { get { return mbUseIIS; } }

    private EmailServerConfiguration(string smtpServer, bool useIIS)
    {
      mstrSmtpServer = smtpServer;
      mbUseIIS = useIIS;
    }

    public static EmailServerConfiguration createSmtpConfiguration(string smtpServer)
    {
      return new EmailServerConfiguration(smtpServer, false);
    }

    public static EmailServerConfiguration createIISConfiguration()
    {
      // SmtpServer is null here; EmailSender reads it only when UseIIS is false.
      return new EmailServerConfiguration(null, true);
    }
  }
}

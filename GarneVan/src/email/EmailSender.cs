/*
 * Sends one HTML email to a list of recipients, either through the IIS pickup directory or through
 * the SMTP server named in the configuration. The shorter overload sends at normal priority.
 */
using System.Net.Mail;


namespace GarneVan.email
{
  public class EmailSender
  {
    public static void EmailMessage(EmailServerConfiguration serverConfiguration, string[] addresses, string emailFrom,
      string subject, string messageBody)
    {
      EmailMessage(serverConfiguration, addresses, emailFrom, subject, messageBody, MailPriority.Normal);
    }


    public static void EmailMessage(EmailServerConfiguration serverConfiguration, string[] addresses, string emailFrom,
      string subject, string messageBody, MailPriority priority)
    {
      SmtpClient smtp = null;


      // In IIS mode no host is given; the message is written to the IIS pickup directory instead
      // of being sent over the network.
      if (serverConfiguration.UseIIS == true)
      {
        smtp = new SmtpClient();
        smtp.DeliveryMethod = SmtpDeliveryMethod.PickupDirectoryFromIis;
      }
      else
      {
        smtp = new SmtpClient(serverConfiguration.SmtpServer);
        smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
      }


      MailAddress fromAddress = new MailAddress(emailFrom);

      MailMessage message = new MailMessage();
      message.From = fromAddress;

      foreach (string address in addresses)
      {
        // Every address is added to To; a badly formed address string throws here, before anything
        // is sent.
        message.To.Add(address);
      }

      message.Subject = subject;
      message.Priority = priority;
      message.IsBodyHtml = true;

      message.Body = messageBody;
      // The client and the message are both disposed after Send, even when Send throws.
      using (smtp)
      using (message)
      {
        smtp.Send(message);
      }
    }
  }
}

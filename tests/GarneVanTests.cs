/*
 * xUnit tests for the GarneVan helpers: formatting and machine queries in GarneVanUtils, a menu
 * item routing Click through HandlerMenuClicked to a TypeSelectedHandler's delegate, VaSite
 * display and its two orderings, and EmailSender delivering to a local netDumbster SMTP server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;

using GarneVan;
using GarneVan.email;
using netDumbster.smtp;
using Xunit;

namespace Tests
{
    public class GarneVanTests
    {
        [Fact]
        public void FormattingAndMachineHelpers()
        {
            // Invariant culture fixes the decimal point, so formatBytes gives 1.50 KB even on
            // machines whose culture uses a comma.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("/tmp/folder", GarneVanUtils.getApplicationDir("/tmp/folder/file.txt"));
            Assert.True(System.IO.Directory.Exists(GarneVanUtils.getApplicationDir()));
            Assert.True(GarneVanUtils.isDateAfter(new DateTime(2020, 1, 2), new DateTime(2020, 1, 1)));
            Assert.False(GarneVanUtils.isDateAfter(new DateTime(2020, 1, 1), new DateTime(2020, 1, 1)));
            Assert.Equal("1 days, 2 hours, 3 minutes, 4 seconds", GarneVanUtils.formatTimeSpan(new TimeSpan(1, 2, 3, 4, 5), false));
            // With true the 5 ms appear, which false dropped, and the zero days, hours and seconds
            // are absent from the text.
            Assert.Equal("3 minutes, 5 ms", GarneVanUtils.formatTimeSpan(new TimeSpan(0, 0, 3, 0, 5), true));
            Assert.Equal("5 ms", GarneVanUtils.formatTimeSpan(TimeSpan.FromMilliseconds(5), true));
            // Units step by 1024: 1023 stays in bytes, 1536 is 1.5 × 1024 so 1.50 KB, and 5L <<
            // 20, 3L << 30 and 2L << 40 are exactly 5 MB, 3 GB and 2 TB.
            Assert.Equal(new[] { "1023 bytes", "1.00 KB", "1.50 KB", "5.00 MB", "3.00 GB", "2.00 TB" },
                Array.ConvertAll(new long[] { 1023, 1024, 1536, 5L << 20, 3L << 30, 2L << 40 }, GarneVanUtils.formatBytes));
            Assert.Equal(Environment.MachineName, GarneVanUtils.GetHostname());
        }

        [Fact]
        public void MenuClickCallsTheHandlersDelegate()
        {
            List<object> calls = new List<object>();
            TypeSelectedHandler handler = new TypeSelectedHandler(typeof(Form), "Open", typeof(string), (value, methodToCallType) => calls.Add(value + " " + methodToCallType));
            ToolStripMenuItem menuItem = new ToolStripMenuItem("Open");
            menuItem.Click += new HandlerMenuClicked(handler, "site 660").MenuClicked;

            menuItem.PerformClick();

            // The single entry shows HandlerMenuClicked passed its own string as the value and the
            // handler's typeof(string) as the type.
            Assert.Equal(new object[] { "site 660 System.String" }, calls);
        }

        [Fact]
        public void VaSitesShowAndSort()
        {
            VaSite saltLake = new VaSite("660", "SALT LAKE CITY", "19", "vista", 9200, "teldemex", 9980);
            VaSite boise = new VaSite("531", "BOISE", "20", "vista", 9200, "", 9980);
            VaSite denver = new VaSite("554", "DENVER", "19", "vista", 9200, "teldemex", 0, "DEN");
            List<VaSite> sites = new List<VaSite>(new[] { saltLake, boise, denver });

            Assert.Equal("SALT LAKE CITY(660)", saltLake.ToString());
            Assert.True(saltLake.HasTeldemex);
            Assert.False(boise.HasTeldemex);
            // HasTeldemex is false both for Boise's empty name and for Denver's port 0; only Salt
            // Lake City has both a name and a non-zero port.
            Assert.False(denver.HasTeldemex);
            // Default ordering gives BOISE, DENVER, SALT LAKE CITY; the VISN comparer then puts
            // both sites with "19" ahead of the one with "20".
            sites.Sort();
            Assert.Equal(new[] { boise, denver, saltLake }, sites);
            sites.Sort(new VaSiteVisnComparer());
            Assert.Equal(new[] { denver, saltLake, boise }, sites);
        }

        [Fact]
        public void EmailReachesEveryAddress()
        {
            // The server holds port 25 only inside the using block; the configuration built from
            // the host alone reaches it there.
            using (SimpleSmtpServer server = SimpleSmtpServer.Start(25))
            {
                EmailServerConfiguration configuration = EmailServerConfiguration.createSmtpConfiguration("127.0.0.1");
                EmailSender.EmailMessage(configuration, new[] { "one@example.org", "two@example.org" }, "sender@example.org", "Report", "<b>done</b>");
                EmailSender.EmailMessage(configuration, new[] { "one@example.org" }, "sender@example.org", "Urgent", "<i>now</i>", MailPriority.High);

                Assert.Equal(2, server.ReceivedEmailCount);
                // Messages are found by Subject, so arrival order does not matter.
                SmtpMessage first = Array.Find(server.ReceivedEmail, m => m.Headers["Subject"] == "Report");
                SmtpMessage second = Array.Find(server.ReceivedEmail, m => m.Headers["Subject"] == "Urgent");
                Assert.Equal(new[] { "one@example.org", "two@example.org" }, Array.ConvertAll(first.ToAddresses, a => a.Address));
                Assert.Equal("sender@example.org", first.FromAddress.Address);
                Assert.Contains("Content-Type: text/html", first.Data);
                Assert.Equal("<b>done</b>", first.MessageParts[0].BodyData);
                // A normal send carries no X-Priority header, while MailPriority.High arrives as
                // X-Priority 1.
                Assert.Null(first.Headers["X-Priority"]);
                Assert.Equal("1", second.Headers["X-Priority"]);
            }
        }
    }
}

/*
 * Turns an exception into one text report and sends it three ways in a fixed order: console, a
 * timestamped log file, then an email. The file step and the email step each catch their own
 * failures. A failed write or send therefore does not stop the other outputs or raise a second
 * exception.
 */
using System;
using System.Threading;
using System.IO;

namespace XnaUtils
{
    public static class CrashReporter
    {
        public static string MailTo = "crash.reports@mail.example";

        /// <summary>
        /// The signature matches ThreadExceptionEventHandler, so this overload can be attached
        /// directly to a thread-exception event.
        /// </summary>
        public static void OnException(object sender, ThreadExceptionEventArgs e)
        {
            OnException(e.Exception);
        }

        public static void OnException(Exception exception)
        {
            string body = exception.Message + "\n" + exception.Data + "\n" +
                         exception.StackTrace + "\n" + exception.Source;

            ReportText(body);
            ReportFile(body);
            ReportEmail(body);
        }

        public static void ReportText(string body)
        {
            Console.WriteLine(body);
        }

        public static void ReportFile(string body)
        {
            DateTime now = DateTime.Now;
            // The name is stamped to the second. Two crashes in the same second use the same name,
            // and the later report replaces the earlier one. The path is relative, so it resolves
            // against the current directory.
            string filename = "Crash_" + now.ToString("yyyy_MM_dd_HH_mm_ss") +
                              ".log";

            try
            {
                File.WriteAllText(filename, body);
            }
            catch (System.Exception)
            {
                // Who cares
            }
        }

        public static void ReportEmail(string body)
        {
            try
            {
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Host = "smtp.mail.example";
                smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                smtp.UseDefaultCredentials = false;

                // Sender and recipient are both MailTo. The message is disposed after sending.
                using (System.Net.Mail.MailMessage msg =
                    new System.Net.Mail.MailMessage(MailTo, MailTo))
                {
                    msg.Subject = "CrashReporter";
                    msg.Body = body;

                    smtp.Send(msg);
                }
            }
            catch (System.Exception)
            {
                // Who cares
            }
        }
    }
}

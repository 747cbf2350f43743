// Stands in for the product's native library cliLib (cli.dll): its checker that sends the mail of
// a "Send mail" action as a test, with the tlbimp-style names CoMailActionChecker /
// CoMailActionCheckerClass.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Xml;

namespace cliLib
{
    public interface CoMailActionChecker
    {
        void ParseAction(string actionXml);
        string Process(out bool result);
        string GetLogFileName();
    }

    /// <summary>
    /// Reads a serialized SendMailAction (root "SendMail": attribute Address, elements Subject,
    /// MessageBase64, AttachedFiles/File and ServerOptions with UseMAPI, SenderAddress,
    /// ServerAddress, ServerPort, UserInfo/User, UserInfo/Password encrypted) and sends it through
    /// SMTP.
    /// Each step is written to the log as "Smtp (&lt;process id&gt;) &lt;step&gt; &lt;text&gt;".
    /// </summary>
    public class CoMailActionCheckerClass : CoMailActionChecker
    {
        string addressTo = "";
        string subject = "";
        string body = "";
        List<string> attachedFiles = new List<string>();
        bool useMAPI;
        string senderAddress = "";
        string serverAddress = "";
        int serverPort = 25;
        string user = "";
        string password = "";

        string logFileName = Path.Combine(Path.GetTempPath(), "MailActionChecker.log");
        int step;

        public void ParseAction(string actionXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(actionXml);
            XmlElement root = doc.DocumentElement;

            addressTo = root.GetAttribute("Address");
            subject = Text(root, "Subject");
            string base64 = Text(root, "MessageBase64");
            body = base64.Length == 0 ? "" : Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            attachedFiles.Clear();
            foreach (XmlNode file in root.SelectNodes("AttachedFiles/File"))
                attachedFiles.Add(file.InnerText);

            XmlElement options = root["ServerOptions"];
            if (options != null)
            {
                useMAPI = Text(options, "UseMAPI") == "true";
                senderAddress = Text(options, "SenderAddress");
                serverAddress = Text(options, "ServerAddress");
                string port = Text(options, "ServerPort");
                serverPort = port.Length == 0 ? 25 : int.Parse(port);
                XmlElement userInfo = options["UserInfo"];
                if (userInfo != null)
                {
                    user = Text(userInfo, "User");
                    // The wizard writes the password encrypted by its tools.SecureString, so it
                    // is decrypted by the same class.
                    password = (string)Type.GetType("tools.SecureString, wizard", true)
                        .GetMethod("DecryptString").Invoke(null, new object[] { Text(userInfo, "Password") });
                }
            }
        }

        /// <summary>
        /// Sends the mail and returns the message to show; on failure result is false and the log
        /// tells why.
        /// </summary>
        public string Process(out bool result)
        {
            result = false;
            step = 0;
            File.WriteAllText(logFileName, "");
            try
            {
                if (useMAPI)
                    throw new InvalidOperationException("MAPI is not available on this machine.");

                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(senderAddress.Trim());
                    message.To.Add(addressTo.Replace(';', ','));
                    message.Subject = subject;
                    message.Body = body;
                    message.SubjectEncoding = new UTF8Encoding(false);
                    message.BodyEncoding = new UTF8Encoding(false);
                    StringExpander expander = new StringExpanderClass();
                    foreach (string file in attachedFiles)
                    {
                        string path = expander.Expand(file.Trim());
                        Log("Attaching " + path);
                        message.Attachments.Add(new Attachment(path));
                    }

                    SmtpClient client = new SmtpClient(serverAddress.Trim(), serverPort);
                    client.Timeout = 30000;
                    if (user.Length != 0)
                    {
                        Log("Authorization as " + user);
                        client.Credentials = new NetworkCredential(user, password);
                    }
                    Log(string.Format("Sending from {0} to {1} through {2}:{3}",
                        senderAddress, addressTo, serverAddress, serverPort));
                    client.Send(message);
                }
                Log("Sent");
                result = true;
                return string.Format("The test message was sent to {0}.", addressTo);
            }
            catch (Exception e)
            {
                for (Exception inner = e; inner != null; inner = inner.InnerException)
                    Log(inner.Message);
                return "The test message could not be sent.";
            }
        }

        public string GetLogFileName()
        {
            return logFileName;
        }

        void Log(string text)
        {
            File.AppendAllText(logFileName, string.Format("Smtp ({0}) {1} {2}{3}",
                System.Diagnostics.Process.GetCurrentProcess().Id, ++step,
                text.Replace('\n', ' ').Replace('\r', ' '), Environment.NewLine));
        }

        static string Text(XmlElement parent, string name)
        {
            XmlElement child = parent[name];
            return child == null ? "" : child.InnerText;
        }
    }
}

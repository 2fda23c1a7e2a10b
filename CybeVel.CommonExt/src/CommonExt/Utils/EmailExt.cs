/*
 * Sends one email over SMTP, built from the settable properties. The constructors set the server,
 * port and credentials, and create the MailMessage that all later calls share. AddAttachment adds
 * files to that message, with a MIME type looked up in the Windows registry. SendMessage creates
 * an SmtpClient for the call and copies From, To, Subject, Body, Cc and Bcc into the message. It
 * then sends synchronously, wraps any failure in a new exception, and disposes the client and the
 * attachments, so attachments must be added before each send.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Collections.Specialized;
using System.IO;
#pragma warning disable IDE1006 // Naming Styles
namespace CybeVel.CommonExt.Utils
{
    public class EmailExt
    {
        private string _server;
        private string _user;
        private string _password;
        private string _domain;
        private string _body;
        private string _subject;
        private string _from;
        private string _to;
        private StringCollection _toList;
        private string _cc;
        private string _bcc;
        /// <summary>
        /// Port 25 is kept by the constructor without a port; the constructor that takes a port
        /// replaces it.
        /// </summary>
        private int _port = 25;
        private MailMessage _message;
        /// <summary>
        /// The field defaults to true, so the server-only constructor keeps SSL on, while the
        /// constructor with a port defaults its SSL argument to false.
        /// </summary>
        private bool _EnableSSL = true;
        private bool _UseDefaultCredential = false;
        private SmtpClient smtpClient;

        public string To
        {
            get => _to;
            set => _to = value;
        }

        public string Bcc
        {
            get =>_bcc;
            set => _bcc = value;
        }

        public string Body
        {
            get=>_body;
            set=>_body=value;
        }

        public string  Cc
        {
            get => _cc;
            set => _cc = value;
        }

        public string Domain
        {
            get =>_domain;
            set =>_domain=value;
        }

        public string From
        {
            get => _from;
            set => _from = value;
        }

        public MailMessage Message
        {
            get => _message;
            set => _message = value;
        }

        public string Password
        {
            get => _password;
            set => _password = value;
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string  Server
        {
            get { return _server; }
            set { _server = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string User
        {
            get { return _user;}
            set { _user = value;}
        }

        public bool EnableSSL{
            get => _EnableSSL;
            set => _EnableSSL = value;}

        public bool UseDefaultCredential
        {
            get => _UseDefaultCredential;
            set => _UseDefaultCredential = value;
        }

        /// <summary>
        /// The other two constructors chain here, so every instance starts with an empty
        /// MailMessage.
        /// </summary>
        public EmailExt()
        {
            this.Message = new MailMessage();
        }

        public EmailExt(string server, string user="",string password="", string domain="") : this()
        {
            this.Server = server;
            this.User = user;
            this.Password = password;
            this.Domain = domain;
        }

        public EmailExt(string server, int port, string user = "", string password = "", string domain="", bool SSL=false, bool DefaultCredential=false) : this()
        {
            this.Server = server;
            this.Port = port;
            this.User = user;
            this.Password = password;
            this.Domain = domain;
            this.EnableSSL = SSL;
            this.UseDefaultCredential = DefaultCredential;

        }

        /// <summary>
        /// A missing file throws FileNotFoundException instead of being skipped.
        /// </summary>
        public void AddAttachment( string filename)
        {
            if (System.IO.File.Exists(filename))
            {
                this.Message.Attachments.Add(new Attachment(filename, GetMIMEType(filename)));
            }
            else
            {
                throw new System.IO.FileNotFoundException(string.Format("File not found {0}", filename));
            }

        }

        /// <summary>
        /// Opens each subkey under MIME\Database\Content Type and keeps the key name whose
        /// Extension value equals the file's lower-cased extension, so ".PDF" compares as ".pdf".
        /// When several keys match, the last one scanned wins.
        /// </summary>
        public static string GetMIMEType(string filepath)
        {
            System.Security.Permissions.RegistryPermission regPermission = new System.Security.Permissions.RegistryPermission(System.Security.Permissions.RegistryPermissionAccess.Read, @"\HKEY_CLASSES_ROOT");
            Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.ClassesRoot;
            FileInfo fileInfo = new FileInfo(filepath);
            string extension = fileInfo.Extension.ToLower();
            Microsoft.Win32.RegistryKey rk = root.OpenSubKey(@"MIME\Database\Content Type");
            // Nothing found (or no MIME database, as under Mono): the default type that .NET's
            // Attachment gives an empty one.
            string result = "application/octet-stream";
            foreach (string keyName in rk?.GetSubKeyNames() ?? new string[0])
            {
                Microsoft.Win32.RegistryKey key = root.OpenSubKey("MIME\\Database\\Content Type\\" + keyName);
                if (Convert.ToString(key.GetValue("Extension")) == extension)
                {
                    result = keyName;
                }
            }
            return result;
        }

        public void SendMessage()
        {
            try
            {
                // Each call builds its own client, which the finally block disposes.
                smtpClient = new SmtpClient(this.Server, this.Port);
                smtpClient.SendCompleted += new SendCompletedEventHandler(smtpClient_SendCompleted);
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpClient.UseDefaultCredentials = this.UseDefaultCredential;
                smtpClient.EnableSsl = this.EnableSSL;
                // Credentials are set only when both User and Password are non-empty; otherwise
                // only UseDefaultCredentials applies.
                if (!string.IsNullOrEmpty(this.User) && !String.IsNullOrEmpty(this.Password))
                {
                    // The user name sent is User + "@" + Domain, so User "a" and Domain "b" give
                    // "a@b", and an empty Domain leaves a trailing "@". cred.Domain is also set,
                    // but only when Domain is non-empty.
                    NetworkCredential cred = new NetworkCredential(this.User + "@" + this.Domain, this.Password);
                    if (!string.IsNullOrEmpty(this.Domain)) cred.Domain = this.Domain;
                    smtpClient.Credentials = cred;
                }
                // MailAddress throws on a null or malformed From; the catch below wraps that
                // exception like any other.
                this.Message.From = new MailAddress(this.From);
                if (!string.IsNullOrEmpty(this.To))
                {
                    // To may list several addresses separated by semicolons, and blank pieces,
                    // such as the one after a trailing ";", are skipped. Recipients are added to
                    // the shared Message, so a second send on the same instance still carries the
                    // earlier To, Cc and Bcc entries.
                    string[] sList = this._to.Split(';');
                    foreach (string s in sList)
                    {
                        if (!string.IsNullOrWhiteSpace(s))
                            this.Message.To.Add(s);
                    }
                }
                this.Message.Subject = this.Subject;
                this.Message.Body = this.Body;
                // Cc and Bcc go to the collection whole, without the semicolon split that To gets.
                if (!string.IsNullOrEmpty(this.Cc))
                    this.Message.CC.Add(this.Cc);
                if (!string.IsNullOrEmpty(this.Bcc))
                    this.Message.Bcc.Add(this.Bcc);
                smtpClient.Send(this.Message);

            }
            catch(Exception exp)
            {
                // The new message holds the subject, the server, three line breaks and the inner
                // message, and the caught exception becomes InnerException.
                throw new Exception(string.Format("Error in Sendmessage with subject {0}, using server {1}{2}{2}{2}{3}", this.Subject, this.Server, "\r\n", exp.Message), exp);
            }
            finally
            {
                // The client is null here when the SmtpClient constructor itself threw.
                smtpClient?.Dispose();
                // Releases the attachments' files.
                this.Message?.Attachments.Dispose();
            }
        }

        /// <summary>
        /// Expects the EmailExt instance as the completion's user state, and turns a cancelled or
        /// failed completion into an exception naming the message subject.
        /// </summary>
        private void smtpClient_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            EmailExt email = (EmailExt)e.UserState;
            if (e.Cancelled)
            {
                throw new OperationCanceledException(string.Format("Operation cancelled. Message with subject {0}", email.Message.Subject));
            }
            if (e.Error != null)
                throw new Exception(string.Format("An error occur {0}. Message With Subject {1}", e.Error.Message, email.Message.Subject), e.Error);
        }
    }
}

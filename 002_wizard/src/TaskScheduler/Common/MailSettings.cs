using System;
using System.IO;
using System.Xml.Serialization;

namespace TaskScheduler.Common
{
	/// <summary>
	/// Mail server options of the "Send mail" action: MAPI, or an SMTP server with its port,
	/// sender and optional authorization. Saved as MailDefaults.xml for the next task.
	/// </summary>
	[XmlRoot("MailSettings")]
	public class MailSettings
	{
		/// <summary>
		/// User name and password for the SMTP server.
		/// </summary>
		public class Authorization
		{
			string user;
			string password;

			public Authorization()
			{
			}

			public Authorization(string user, string password)
			{
				this.user = user;
				this.password = password;
			}

			[XmlElement("User")]
			public string User
			{
				get { return this.user; }
				set { this.user = value; }
			}

			/// <summary>
			/// The plain password stays in memory; only the CryptedPassword form is serialized.
			/// </summary>
			[XmlIgnore]
			public string Password
			{
				get { return this.password; }
				set { this.password = value; }
			}

			[XmlElement("Password")]
			public string CryptedPassword
			{
				get { return tools.SecureString.EncryptString(this.password); }
				set { this.password = tools.SecureString.DecryptString(value); }
			}
		}

		bool useMAPI;
		string senderAddress;
		string serverAddress;
		int serverPort = 25;
		Authorization userInfo;

		[XmlElement("UseMAPI")]
		public bool UseMAPI
		{
			get { return this.useMAPI; }
			set { this.useMAPI = value; }
		}

		[XmlElement("SenderAddress")]
		public string SenderAddress
		{
			get { return this.senderAddress; }
			set { this.senderAddress = value; }
		}

		[XmlElement("ServerAddress")]
		public string ServerAddress
		{
			get { return this.serverAddress; }
			set { this.serverAddress = value; }
		}

		[XmlElement("ServerPort")]
		public int ServerPort
		{
			get { return this.serverPort; }
			set { this.serverPort = value; }
		}

		/// <summary>
		/// Null when the server needs no authorization.
		/// </summary>
		[XmlElement("UserInfo")]
		public Authorization UserInfo
		{
			get { return this.userInfo; }
			set { this.userInfo = value; }
		}

		/// <summary>
		/// True when the options can send: MAPI chosen, or a server address, a valid port and a
		/// sender.
		/// </summary>
		public bool ValidateSettings()
		{
			if (useMAPI)
				return true;
			return serverAddress != null && serverAddress.Trim().Length != 0
				&& serverPort > 0 && serverPort <= 65535
				&& senderAddress != null && senderAddress.Trim().Length != 0;
		}

		public static MailSettings Load(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(MailSettings));
			using (StreamReader reader = new StreamReader(path))
			{
				return (MailSettings)serializer.Deserialize(reader);
			}
		}

		public void Save(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(MailSettings));
			using (StreamWriter writer = new StreamWriter(path))
			{
				serializer.Serialize(writer, this);
			}
		}
	}
}

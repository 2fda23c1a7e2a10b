/*
 * Holds one remembered SQL Server login and turns it into display text, a value array or a
 * server.database key. ConnectWithRecentConnection copies the login into the static AppManager
 * settings and then reads Connection.Db, so the settings are written before the connection is
 * taken. Two static helpers encrypt a text file in place, or return its decrypted content, using a
 * BCrypt-backed CryptographyHelper and a fixed passphrase.
 */
using System;
using Microsoft.Data.SqlClient;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;

namespace CybeVel.WinFormExt.LoginForms
{
	public sealed class RecentConnection
	{
		public int Index;
		public string Datasource;
		public string Database;
		public bool Trusted;
		public string Username = string.Empty;
		public string Password;
		/// <summary>
		/// The password defaults to empty, and the Username initializer is overwritten here.
		/// </summary>
		public RecentConnection(string datasource, string database, bool trusted, string username, string password = "")
		{
			Datasource = datasource;
			Database = database;
			Trusted = trusted;
			Username = username;
			Password = password;
		}
		/// <summary>
		/// Index and Password are ignored, so the same server, database, trust mode and user
		/// compare equal even with different passwords.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !GetType().Equals(obj.GetType()))
			{
				return false;
			}
			else
			{
				RecentConnection x = (RecentConnection)obj;
				return Database == x.Database && Datasource == x.Datasource &&
					   Trusted == x.Trusted && Username == x.Username;
			}
		}
		/// <summary>
		/// For example, server SRV, database Sales and user bob give "SRV.Sales   «bob»".
		/// </summary>
		public override string ToString()
		{
			if (Trusted)
				return $"{Datasource}.{Database}   (Trusted)";
			else
				return $"{Datasource}.{Database}   «{Username}»";
		}
		/// <summary>
		/// The order is Datasource, Database, Trusted, Username, Password, and Index is left out.
		/// </summary>
		public object[] ToValueArray()
		{
			object[] o = { Datasource, Database, Trusted, Username, Password };
			return o;
		}
		public string ToPeriodSeperatedConnection()
		{
			return $"{Datasource}.{Database}";
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public static bool ConnectWithRecentConnection(RecentConnection recent)
		{
			AppManager.DbName = recent.Database;
			AppManager.DbServerName = recent.Datasource;
			AppManager.UserName = recent.Username;
			AppManager.Password = recent.Password;
			AppManager.IsTrustedConnection = recent.Trusted;
			// IsConnected is set before any connection is attempted.
			AppManager.TrustServerCertificate = false;
			AppManager.IsConnected = true;
			SqlConnection sqlConnection;
			try
			{
				sqlConnection = Connection.Db;
			}
			catch (Exception)
			{
				throw;
			}
			// The connection is closed at once, so it serves only as a test, and any failure
			// surfaces as an exception.
			sqlConnection.Close();
			return true;
		}
		public static bool EncryptTextFileContent(string fileName, string path = "")
		{
			bool IsEncrypted = false;
			CryptographyHelper crypt = new CryptographyHelper(CryptographyHelper.CryptoProviders.BCrypt);
			string fullPath = Path.Combine(path, fileName);
			IsEncrypted = false;
			try
			{
				if (File.Exists(fullPath))
				{
					string encryptedContent = crypt.Encrypt(File.ReadAllText(fullPath), "<file-encryption-passphrase>");
					File.WriteAllText(fullPath, encryptedContent);
				}
				else
					throw new FileNotFoundException("File Not found in EncryptTextFileContent", fileName);
				// This is reached only after the encrypted text has replaced the file's content.
				IsEncrypted = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return IsEncrypted;
		}
		public static string DecryptTextFileContent(string fileName, string path = "")
		{
			string DecryptedContent = "";
			CryptographyHelper crypt = new CryptographyHelper(CryptographyHelper.CryptoProviders.BCrypt);
			string fullPath = Path.Combine(path, fileName);
			DecryptedContent = null;
			try
			{
				if (File.Exists(fullPath))
				{
					DecryptedContent = crypt.Decrypt(File.ReadAllText(fullPath), "<file-encryption-passphrase>");
				}
				else
					throw new FileNotFoundException("File Not found in DecryptTextFileContent", fileName);
			}
			catch (Exception e)
			{
				throw e;
			}
			return DecryptedContent;
		}
	}
}

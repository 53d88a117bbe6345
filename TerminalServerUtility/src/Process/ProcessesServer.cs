using System;
using System.Management;
using System.Data;

using log4net;
using System.Reflection;

namespace TerminalServerUtility.Process
{
	/// <summary>
	/// Classe permettant de lister les processus qui se lance sur un serveur
	/// </summary>

	public class ProcessesServer
	{
		// Attribut
		/// <summary>
		/// Le nom du serveur où l'on veut récupéré la liste des processus
		/// </summary>
		private string Server;
		/// <summary>
		/// Informations qui est retourné dans le rafraichissement de la classe
		/// </summary>
		private InfoOfProcess[] processInfo;
	
		/// <summary>
		/// Constructeur où l'on définit le nom du serveur
		/// </summary>
		/// <param name="serverName"></param>
		public ProcessesServer(string serverName)
		{
			// The name is used both to look up the stored logon details and to build the WMI path
			// \\name\root\cimv2, so it must match the server table entry exactly.
			Server = serverName;
		}
		/// <summary>
		/// Permet de terminer un processus grâce à son ProcessID
		/// </summary>
		/// <param name="ProcessID"></param>				
		public void Kill(int ProcessID)
		{
			try
			{
				#region TRAITEMENT DONNEE
				// Throws if the server has no row or the row has no credential; the outer catch
				// only logs it, so the process is left running and the caller is not told.
				TerminalServerUtility.DAL.ServerHelper serverHelper = new TerminalServerUtility.DAL.ServerHelper();
				DataRow row = serverHelper.GetRowByServerName(Server);
				string CredentialPK = row["Credential_FK"].ToString();

				TerminalServerUtility.DAL.CredentialHelper CredentialHelper = new DAL.CredentialHelper();
				row = CredentialHelper.GetRow(CredentialPK);
								
				// Connexion au serveur
				ConnectionOptions options = new ConnectionOptions();
				options.Password = CredentialHelper.Decrypt(row["Password"].ToString(),true);
				string UserName = row["UserName"].ToString();
				if (row["Domain"].ToString()!=String.Empty)
					UserName = row["Domain"] + @"\" + UserName;
				options.Username = UserName;
				#endregion
				ManagementScope scope = new ManagementScope(@"\\" + Server + @"\root\cimv2", options);
				scope.Connect();
				if (scope.IsConnected)
				{
					// ProcessID is an int, so building the query by joining it into the text
					// cannot add other WQL terms. No match means nothing is terminated.
					ObjectQuery query = new ObjectQuery("Select * From Win32_Process Where ProcessID = " + ProcessID);
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
					foreach (ManagementObject mgrObject in searcher.Get())
					{
						// Terminate takes a Reason argument and has a return value; with every
						// slot null, the exit code is left to the provider and the result is not
						// read.
						object[] args = new object[2];
						mgrObject.InvokeMethod("Terminate", args);
					}
					searcher.Dispose();
				}
			}
			catch (Exception Ex)
			{
				Log.Error(MethodBase.GetCurrentMethod(), Ex.Message + " " + Ex.StackTrace);
			}
		}

		/// <summary>
		/// Méthode pour rafraichir mes données des processus de mon serveur
		/// </summary>
		public void Refresh()
		{
			try
			{
				#region TRAITEMENT DES DONNEES

				TerminalServerUtility.DAL.ServerHelper serverHelper = new TerminalServerUtility.DAL.ServerHelper();
				DataRow row = serverHelper.GetRowByServerName(Server);
				string CredentialPK = row["Credential_FK"].ToString();

				TerminalServerUtility.DAL.CredentialHelper CredentialHelper = new DAL.CredentialHelper();
				row = CredentialHelper.GetRow(CredentialPK);

				// Connexion au serveur
				ConnectionOptions options = new ConnectionOptions();
				options.Password = CredentialHelper.Decrypt(row["Password"].ToString(),true);
				string UserName = row["UserName"].ToString();
				if (row["Domain"].ToString()!=String.Empty)
					UserName = row["Domain"] + @"\" + UserName;
				options.Username = UserName;
				#endregion
	
				ManagementScope scope = new ManagementScope(@"\\" + Server + @"\root\cimv2", options);
				scope.Connect();
				// Requête pour connaitre la MEMOIRE des processus
				ObjectQuery query = new ObjectQuery("SELECT CreationDate,ExecutablePath,ProcessID,WorkingSetSize,PeakWorkingSetSize,PageFileUsage,PeakPageFileUsage,VirtualSize, ThreadCount,HandleCount FROM Win32_Process ");
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
				ManagementObjectCollection processesMemory = searcher.Get();
				// Initialisation du Tableau
				processInfo = new InfoOfProcess[processesMemory.Count];
				int i = 0;
				foreach (ManagementObject m in processesMemory)
				{
					try
					{
						// Mais faut pas oblier l'EXE
						string executable = string.Empty;
						// A path that cannot be read is logged and becomes an empty string, and
						// the row is still kept.
						try
						{
							if (m["ExecutablePath"]!=null)
								executable = m["ExecutablePath"].ToString();
						}
						catch (Exception Ex)
						{
							Log.Error(MethodBase.GetCurrentMethod(), Ex.Message + " " + Ex.StackTrace);
						}

						InfoOfProcess processDetail = new InfoOfProcess(Convert.ToInt32(m["ProcessID"]),
							executable,
							GetValue(m,"WorkingSetSize"),
							GetValue(m,"PeakWorkingSetSize"), 
							GetValue(m,"PageFileUsage"),
							GetValue(m,"PeakPageFileUsage"),
							GetValue(m,"VirtualSize")/1024,
							GetValue(m,"ThreadCount"),
							GetValue(m,"HandleCount")
							);
						processInfo[i] = processDetail;
						i++;		
					}
					catch (Exception Ex)
					{
						Log.Error(MethodBase.GetCurrentMethod(), Ex.Message + " " + Ex.StackTrace);
					}
				}
				processesMemory.Dispose();
				searcher.Dispose();
			}
			catch (Exception Ex)
			{
				Log.Error(MethodBase.GetCurrentMethod(), Ex.Message + " " + Ex.StackTrace);
			}
		}

		/// <summary>
		/// Méthode permettant de trier le processus exact parmis tous les processus
		/// </summary>
		/// <param name="ProcessID"></param>		
		public InfoOfProcess FindProcess(int ProcessID)
		{
			try
			{
				// This is stored in a static field so that the static predicate can read it. Two
				// calls to FindProcess running at the same time, even on different instances, can
				// see each other's ID.
				processID = ProcessID;
				// Returns null when there is no match. It also returns null, after logging, if
				// Refresh has never filled processInfo.
				return Array.Find(processInfo,MatchesProcessID);
			}
			catch(Exception e)
			{
				Log.Error(MethodBase.GetCurrentMethod(), e.Message + " " + e.StackTrace);
			}
			return null;
		}

		private static int processID;
		/// <summary>
		/// Evite de faire une boucle dans le tableau, il trie le array selon le ID du process
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public static bool MatchesProcessID(InfoOfProcess e)
		{
			try
			{
				// A null slot left by a failed row throws here; the exception is logged and the
				// slot counts as no match.
				return (e.ProcessID==processID);
			}
			catch(Exception ex)
			{
				Log.Error(MethodBase.GetCurrentMethod(), ex.Message + " " + ex.StackTrace);
			}
			return false;
		}

		#region Méthodes statiques sur le Management

		/// <summary>
		/// Returns 0 if the property is missing or null, or if it does not fit in an int.
		/// Convert.ToInt32 throws on values above 2 147 483 647, so a large memory value is logged
		/// and shown as 0.
		/// </summary>
		private static int GetValue(ManagementObject m, string Field)
		{
			try
			{
				if (Exists(m,Field))
					return Convert.ToInt32(m[Field]);
				else
					return 0;
			}
			catch (Exception Ex)
			{
				Log.Error(MethodBase.GetCurrentMethod(), Ex.Message + " " + Ex.StackTrace);
				return 0;
			}
		}

		/// <summary>
		/// Checks the name the same way ManagementObject's indexer does, so it can refuse a name
		/// that would otherwise throw.
		/// </summary>
		private static bool Exists(ManagementObject m, string Field)
		{
			foreach (PropertyData p in m.Properties)
			{
				if (p.Name==Field)
					return true ;
			}
			return false ;
		}
		#endregion
	}
}

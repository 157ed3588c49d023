/*
 * Loads the web client's configuration: it lists the storage vaults of the storage manager on this
 * machine and reads path mappings from a text file of quoted fields. GetConfigInfo is the entry
 * point and stores both results in the fields that the properties expose. SDK failures are kept as
 * an error code, which ErrorMessage turns into text each time it is read.
 */
using PoINT.TSM;
using PoINT.TSM.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace CyteriaWebClientConfig
{
	internal class Config
	{
		TsmSDK tsmSdk = new TsmSDK();
		private bool connectionEstablished = false;

		private string serverName = Environment.MachineName;
		private tsmErr errCode;

		private List<StorageVault> stvList = new List<StorageVault>();
		private List<PathMapStruct> pathMappings = new List<PathMapStruct>();
		private string mapFileName = "PathMapConfig.txt";

		private string errMessage = string.Empty;

		public string ServerName
		{
			get { return serverName; }
		}

		public string ErrorMessage
		{
			get 
			{
				// Only two codes get specific text; every other code falls to the generic message.
				switch (errCode)
				{
					case tsmErr.TSME_SRV_NOT_FOUND:
						{
							errMessage = string.Format("PoINT Storage Manager is not running! ({0})", (int)errCode);
							break;
						}
					case tsmErr.TSME_SRV_NO_ACCESS:
						{
							errMessage = string.Format("Access denied! ({0})", (int)errCode);
							break;
						}
					default:
						{
							errMessage = string.Format("Internal error! ({0})", (int)errCode);
							break;
						}
				}

				return errMessage;
			}
		}

		public bool ConnectionEstablished
		{
			get { return connectionEstablished; }
		}

		public string MapFileName
		{
			get { return mapFileName; }
		}

		public List<StorageVault> StvList
		{
			get { return stvList; }
		}

		public List<PathMapStruct> PathMappings
		{
			get { return pathMappings; }
		}

		private List<StorageVault> GetStVaults(string serverName)
		{
			List<StorageVault> stvList = new List<StorageVault>();

			try
			{
				PoINT.TSM.Server server = tsmSdk.GetServer(ServerName);
				stvList = server.StorageVaults.ToList<StorageVault>();
				connectionEstablished = true;
			}
			catch (PoINT.TSM.TsmException ex)
			{
				connectionEstablished = false;
				errCode = ex.ErrorCode;
			}

			return stvList;
		}

		private List<PathMapStruct> GetPathMappingsFromConfigFile(string mapFilePath)
		{
			string[]					mapLine;
			List<PathMapStruct>			mapList = new List<PathMapStruct>();

			if (File.Exists(mapFilePath))
			{
				mapLine = File.ReadAllLines(mapFilePath);

				// The lazy match takes each double-quoted field in order, e.g. "PC1" "C:\Data"
				// "D:\Src" gives client name, client path and data source path; fields past the
				// third are ignored.
				Regex reg = new Regex(@"""(.*?)""", RegexOptions.IgnoreCase);

				for (int i = 0; i < mapLine.Length; i++)
				{
					PathMapStruct pathMapInfo = new PathMapStruct();

					int counter = 0;
					string tok;

					foreach (Match m in reg.Matches(mapLine[i]))
					{
						counter++;

						tok = m.Value.TrimStart('\"').TrimEnd('\"');

						if (counter == 1)
							pathMapInfo.clientName = tok;
						
						if (counter == 2)
							pathMapInfo.clientPath = tok;
						
						if (counter == 3)
							pathMapInfo.dataSourcePath = tok;
					}

					// Every line is added, including blank ones, whose fields stay at their
					// defaults.
					mapList.Add(pathMapInfo);
				}
			}
			else
			{
				// A missing file is created empty, so the result is an empty list.
				File.WriteAllText(mapFilePath, "", Encoding.UTF8);
			}

			return mapList;
		}

		public bool GetConfigInfo(string mapFilePath)
		{
			bool connectionSuccessful = true;

			string mapPath = Path.GetDirectoryName(mapFilePath);

			try
			{
				// The SDK is pointed at the mapping file's folder before the vault query.
				tsmSdk.SetUIDPath(mapPath);

				stvList = GetStVaults(ServerName);
				pathMappings = GetPathMappingsFromConfigFile(mapFilePath);
			}
			catch (PoINT.TSM.TsmException ex)
			{
				errCode = ex.ErrorCode;
				connectionSuccessful = false;
			}
			catch (Exception)
			{
				connectionSuccessful = false;
			}

			return connectionSuccessful;
		}
	}
}

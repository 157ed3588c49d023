using System;
using System.Linq;
using System.Windows.Forms;

namespace CyteriaWebClientConfig
{
	public static class Program
	{
		// Usage: CyteriaWebClientConfig.exe <path of PathMapConfig.txt>
		[STAThread]
		static void Main(string[] args)
		{
			MessageBox.Show(Outcome(args[0]), "CyteriaWebClientConfig");
		}

		/// <summary>
		/// Loads the configuration as the start does and returns the text it shows: the error
		/// message when the server could not be reached, else the vaults and the path mappings.
		/// </summary>
		public static string Outcome(string mapFilePath)
		{
			Config config = new Config();
			if (!config.GetConfigInfo(mapFilePath) || !config.ConnectionEstablished)
				return config.ErrorMessage;
			return "Storage vaults of " + config.ServerName + ":\n"
				+ string.Concat(config.StvList.Select(v => "  " + v.ID + "  " + v.Name + "\n"))
				+ "Path mappings (" + mapFilePath + "):\n"
				+ string.Concat(config.PathMappings.Select(m => "  \"" + m.clientName + "\" \"" + m.clientPath + "\" \"" + m.dataSourcePath + "\"\n"));
		}
	}
}

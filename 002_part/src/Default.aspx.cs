using System;
using PoINT.TSM;
using PoINT.TSM.Base;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Net;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// The TSM server is looked up under the name of the machine running this page.
    /// </summary>
    private string serverName = Environment.MachineName;
    private TsmSDK tsmSdk = new TsmSDK();

    // 서버측 PathMapConfig.txt 파일이
    // 클라이언트->저장소 경로 맵핑을 읽어오기 위함
    private string mapFileName = "PathMapConfig.txt";
    private string recallPolicyFileName = "recall.xml";
    private string archivePolicyFileName = "archive.xml";
    private string archiveAndPurgePolicyFileName = "archiveAndPurge.xml";

    /// <summary>
    /// The list is rebuilt on each request, in file order.
    /// </summary>
    private List<PathMapStruct> pathMappings = new List<PathMapStruct>();
    private string clientMachineName;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The session is emptied on every load, including postbacks. Load runs before the button
        // handlers, so the values they store afterwards survive into ProgressPage.
        this.Session.Clear();

        
        try
        {
            //클라이언트컴퓨터 이름 구하기
            clientMachineName = Dns.GetHostEntry(Request.ServerVariables["remote_addr"]).HostName;
        }
        catch (Exception ex)
        {
            // When the reverse lookup fails, clientMachineName stays unset and the error page is
            // requested.
            DisplayErrorMsg(ex.Message);
        }

        // Logon하지 않은 경우
        if (!User.Identity.IsAuthenticated)
        {
            Session["errMsg"] = "Cannot authenticate user.";
            DisplayErrorMsg(Session["errMsg"].ToString());
        }
        else
        { // 로그온한 경우

            try
            {
                //웹 Application을 배포된 서버에서 실행시키기 때문에 App폴더에 PathMapConfig.txt 파일을 뒀을 경우.
                // 클라이언트 절대경로 --> Storage 경로 맵핑 파일을 읽어옴
                string mapFilePath = Path.Combine(Request.PhysicalApplicationPath, mapFileName);
                tsmSdk.SetUIDPath(Request.PhysicalApplicationPath);

                // 파일에서 맵핑 정보 읽어오기
                GetPathMappingsFromConfigFile(mapFilePath);
            }
            catch (TsmException ex)
            {
                DisplayErrorMsg("Failed to set UID path (" + ex.ErrorCode + ")");
            }
            catch (Exception ex)
            {
                DisplayErrorMsg(ex.Message);
            }
        }
    }

    private void DisplayErrorMsg(string message)
    {
        // Redirect(url, false) does not end the request, so later steps still run after an error.
        // Only the first error message is kept and only one redirect is issued.
        if (Response.IsRequestBeingRedirected)
        {
            return;
        }
        Session["errMsg"] = message;
        Response.Redirect("ErrorPage.aspx", false);
        Response.Flush();
    }

    // Get the path/directory mapping information from the specified mapping file
    private void GetPathMappingsFromConfigFile(string mapFilePath)
    {


        // 그 File이 있는지 검사
        if (System.IO.File.Exists(mapFilePath) == true)
        {
            // reads all lines into a string array
            string[] pathMapString = System.IO.File.ReadAllLines(mapFilePath);

            //Regular expression to pull out Path and Source pairs
            Regex rgx = new Regex("\"(.*?)\"", RegexOptions.IgnoreCase);

            //Loop through the lines from the file
            for (int ndx = 0; ndx < pathMapString.Length; ndx++)
            {
                //Create an empty PathMapStruct to hold on to this line's information
                PathMapStruct pathMapInfo = new PathMapStruct();

                //Matches is a list of results from the Regular Expression evaluation
                int matchCnt=0;
                // Only the first three quoted values on a line are used, as client name, client
                // path and source path. Any further values are ignored, and a line with fewer
                // values leaves the remaining fields unset.
                foreach (Match match in rgx.Matches(pathMapString[ndx]))
                {         
                    matchCnt++;
                    // For the line "PC*" "D:\Data" "\\srv\vol", this yields PC*, D:\Data and
                    // \\srv\vol.
                    string entry = match.Value.TrimStart('\"').TrimEnd('\"');
                    if (matchCnt == 1) { pathMapInfo.clientName = entry; }
                    if (matchCnt == 2) { pathMapInfo.clientPath = entry; }
                    if (matchCnt == 3) { pathMapInfo.dataSourcePath = entry; }                    
                }
                //Add the struct to the list of PathMapInfo structs
                pathMappings.Add(pathMapInfo);
            }
        }
        else 
        {
            // A missing map file is created empty, so this and later loads run with no mappings.
            System.IO.File.WriteAllText(Path.Combine(Request.PhysicalApplicationPath, mapFileName), "", Encoding.Unicode);
        }
    }

    // Get the path of the specified storage vault. 
    private String GetStvPath(StorageVault stv)
    {
        String sPath = String.Empty;

        // get the storage vault type
        tsmVaultType vaultType = stv.Type;

        try
        {
            // determine what operating system the storage vault exists on
            switch (vaultType)
            {
                case tsmVaultType.tsmNetAppVault:
                    sPath = stv.GetNetAppFasDataSourceInfo().NetAppVolumePath;
                    break;
                case tsmVaultType.tsmTafsVault:
                    sPath = stv.GetTafsDataSourceInfo().TafsFolderPath;
                    break;
                case tsmVaultType.tsmStandardVault:
                    // For a standard vault, only its first path is used.
                    sPath = stv.GetStdDataSourceInfo().Paths[0];
                    break;
                case tsmVaultType.tsmEMCVault:
                    sPath = stv.GetEMCFileMoverDataSourceInfo().EmcFolderPath;
                    break;

            }
        }
        catch (TsmException ex)
        {
            DisplayErrorMsg("Failed to get storage vault path (" + ex.ErrorCode + ")");
        }

        // This is empty when the vault type is not listed or the SDK call failed. Callers treat an
        // empty path as belonging to no vault.
        return sPath;
    }

    // Map a directory path on a computer to the corrsponding storage device(volume or directory).
    private void MapPath(string computerName, string fileOrDirPath, ref string dataSourcePath)
    {

        dataSourcePath = String.Empty;

        //loop through all the path mappings
        foreach (PathMapStruct pathMap in pathMappings)
        {
            /*
             *  예외 검사 처리(파일,디렉터리 면...) 
             *  "D:\폴더\하위폴더"  == "$c20000"
             *  "D:\폴더\하위폴더\"  == "$c20000"
             *  "D:\폴더\하위폴더\a"  == "$c20000\a"
             *  */

            string clientPath = pathMap.clientPath;
            string sourcePath = pathMap.dataSourcePath;
            // The client name may be a wildcard pattern. It is also compared for exact,
            // case-insensitive equality.
            Wildcard wc = new Wildcard(pathMap.clientName, RegexOptions.IgnoreCase);

            // Trailing backslashes are trimmed from both sides so that "D:\폴더\하위폴더\" and
            // "D:\폴더\하위폴더" compare alike.
            if (!string.IsNullOrEmpty(pathMap.clientPath) && pathMap.clientPath.EndsWith(@"\"))
            {
                clientPath = pathMap.clientPath.TrimEnd('\\');
            }

            if (!string.IsNullOrEmpty(fileOrDirPath) && fileOrDirPath.EndsWith(@"\"))
            {
                fileOrDirPath = fileOrDirPath.TrimEnd('\\');
            }

            if (!string.IsNullOrEmpty(pathMap.dataSourcePath) && pathMap.dataSourcePath.EndsWith(@"\"))
            {
                sourcePath = pathMap.dataSourcePath.TrimEnd('\\');
            }

            //Check to see if the path map node specifies the same computer name as the paramater, or a wildcard that matches the parameter
            if (String.Compare(computerName, pathMap.clientName, true) == 0 || wc.IsMatch(computerName))
            {
                // A mapping applies only on a whole-segment prefix, so "D:\Data" matches "D:\Data"
                // and "D:\Data\a" but not "D:\Data2". An empty client path matches every path.
                if (fileOrDirPath.StartsWith(clientPath, StringComparison.OrdinalIgnoreCase)
                    && (clientPath.Length == 0 || fileOrDirPath.Length == clientPath.Length
                        || fileOrDirPath[clientPath.Length] == '\\' || fileOrDirPath[clientPath.Length] == '/'))
                {
                    // The mapped path is the source root plus whatever follows the client prefix.
                    // For example, "D:\Data\a/b.txt" under client "D:\Data" and source "\\srv\vol"
                    // becomes "\\srv\vol\a\b.txt".
                    dataSourcePath = sourcePath + fileOrDirPath.Substring(clientPath.Length);
                    dataSourcePath = dataSourcePath.Replace('/', '\\');
                    // The first matching entry wins, so the order of lines in the map file decides
                    // overlapping mappings.
                    break;
                }
            }
            
        }

        // No path mapping information . Return the original path
        if (String.IsNullOrEmpty(dataSourcePath))
        {
            // When no mapping matched, the input path is passed on unchanged and must itself start
            // with a vault path.
            dataSourcePath = fileOrDirPath;
        }
    }

    // Archive
    private Job ArchiveFileOrDir(StorageVault stv, string fileOrDirPath)
    {

        String policyFilePath = Path.Combine(Path.GetTempPath(), archivePolicyFileName);
        String fileListPath = String.Empty, datasourcePath = String.Empty;
        // A job with an empty ID stands for "nothing started". The buttons test job.ID before
        // redirecting.
        Job job = new Job(IntPtr.Zero, string.Empty, tsmJobType.tsmUnknownJob);

        try
        {
            // generate an XML policy file for archiving.
            Policy policy = new Policy();
            // The policy file has a fixed name in the temp folder and is regenerated on every
            // call.
            policy.GenerateXmlFileForArchivePolicy(policyFilePath);

            // Create a file list file containing the file(s) to be archived.
            fileListPath = Path.GetTempFileName();
            // The caller has already checked that fileOrDirPath starts with this vault path, so
            // the list holds the path relative to the vault. For example, vault "\\srv\vol" and
            // path "\\srv\vol\a\b.txt" give "\a\b.txt".
            datasourcePath = fileOrDirPath.Substring(GetStvPath(stv).Length);
            File.WriteAllText(fileListPath, datasourcePath, Encoding.Unicode);
            //dataSourcePath 에서 stvPath 길이만큼 자릅니다.
            //source path을 뺀 나머지 부분

            // Trigger the policy.
            job = stv.TriggerPolicy(policyFilePath, fileListPath);

            // delete the file list
            File.Delete(fileListPath);

        }
        catch (TsmException ex)
        {
            DisplayErrorMsg("Failed to trigger policy (" + ex.ErrorCode + ")");

            // Clean up the file list file, if needed.
            if (!String.IsNullOrEmpty(fileListPath))
                File.Delete(fileListPath);
        }

        // Job의 속성(Progress, Status)을 읽어오려면 필요한 리턴값

        return job;
    }


    // Recall(Recall)
    private Job RecallFileOrDir(StorageVault stv, string fileOrDirPath)
    {
        String policyFilePath = Path.Combine(Path.GetTempPath(), recallPolicyFileName);
        String fileListPath = String.Empty, datasourcePath = String.Empty;
        Job job = new Job(IntPtr.Zero, string.Empty, tsmJobType.tsmUnknownJob);

        try
        {
            // generate a XML policy file for recalling.
            Policy policy = new Policy();
            policy.GenerateXmlFileForRecallPolicy(policyFilePath);

            // Create a file list file containing the file(s) to be recalled.
            fileListPath = Path.GetTempFileName();

            //deleted Source path
            datasourcePath = fileOrDirPath.Substring(GetStvPath(stv).Length);
            File.WriteAllText(fileListPath, datasourcePath, Encoding.Unicode);
            //Temp File 을 만들고 거기에 값을 바로 집어 넣는 것.

            // Trigger the policy.
            job = stv.TriggerPolicy(policyFilePath, fileListPath);

            // delete the file list
            File.Delete(fileListPath);

  
        }
        catch (TsmException ex)
        {
            // Other exception types are not caught here. They reach StartPolicyExecution, and the
            // file list is not deleted on that path.
            DisplayErrorMsg("Failed to trigger policy (" + ex.ErrorCode + ")");

            // Clean up the file list file, if needed.
            if (!String.IsNullOrEmpty(fileListPath))
                File.Delete(fileListPath);
        }

        return job;
    }

    // Archive and Purge(Archive & Delete)
    private Job ArchiveAndPurgeFileOrDir(StorageVault stv, string fileOrDirPath)
    {
        String policyFilePath = Path.Combine(Path.GetTempPath(), archiveAndPurgePolicyFileName);
        String fileListPath = String.Empty, datasourcePath = String.Empty;
        Job job = new Job(IntPtr.Zero, string.Empty, tsmJobType.tsmUnknownJob);

        try
        {
            // generate an XML policy file for archiving.
            Policy policy = new Policy();
            policy.GenerateXmlFileForArchiveAndPurgePolicy(policyFilePath);

            // Create a file list file containing the file(s) to be archived.
            fileListPath = Path.GetTempFileName();
            //dataSourcePath 에서 stvPath 길이만큼 자릅니다.
            //source path을 뺀 나머지 부분
            datasourcePath = fileOrDirPath.Substring(GetStvPath(stv).Length);

            File.WriteAllText(fileListPath, datasourcePath, Encoding.Unicode);

            // Trigger the policy.
            job = stv.TriggerPolicy(policyFilePath, fileListPath);

            // delete the file list
            File.Delete(fileListPath);

        }
        catch (TsmException ex)
        {
            DisplayErrorMsg("Failed to trigger policy (" + ex.ErrorCode + ")");

            // Clean up the file list file, if needed.
            if (!String.IsNullOrEmpty(fileListPath))
                File.Delete(fileListPath);
        }

        return job;
    }
    // Start a recall or archive operation.

    enum PolicyType
    {
        recall,
        archive
    }
    /// <summary>
    /// The job is only replaced when a matching vault is found and a policy is triggered. Otherwise
    /// the caller's empty job stays.
    /// </summary>
    private void StartPolicyExecution(String clientComputerName, String fileOrDirPath, ref Job job, PolicyType polType)
    {
        String stvPath = String.Empty;
        String datasourcePath = String.Empty;

        // Page_Load refuses an unauthenticated request, but its redirect lets the click still run here.
        if (!User.Identity.IsAuthenticated)
            return;

        try
        {
            //서버 연결
            Server server = tsmSdk.GetServer(serverName);
            // The connected server is kept in session for later requests.
            Session["Server"] = server;

            // Get the storage vault location and data source info for the fileOrDirPath .
            //클라이언트경로(<클라이언트경로, 저장소경로>) -> 저장소 경로 (맵핑해준다.)
            MapPath(clientComputerName, fileOrDirPath, ref datasourcePath);

            // Relative segments such as ".." are not accepted in the storage path.
            if (HasParentSegment(datasourcePath))
            {
                DisplayErrorMsg("Invalid path.");
                return;
            }

            // Determine which storage vault is associated with the already mapped fileOrDirPath.
            StorageVault[] stvArray = server.StorageVaults;
            Int32 foundStvIndex = -1;
            Int32 loopIndex = -1;


            foreach (StorageVault stv in stvArray)
            {
                loopIndex++;

                stvPath = GetStvPath(stv);

                //confirm datasourcePath belong to stv.
                if (!String.IsNullOrEmpty(stvPath) && (datasourcePath.StartsWith(stvPath)))
                {
                    foundStvIndex = loopIndex;
                    break;
                }
            }

            // Mapped한 저장소를 찾았으면.. 
            if (foundStvIndex >= 0)
            {
                switch (polType)
                {
                    //Recall
                    case PolicyType.recall:
                        //저장소(stv)로 부터 파일 경로(, Job(, 스토리지 볼륨)을 리턴.
                        job = RecallFileOrDir(stvArray[foundStvIndex], datasourcePath);
                        break;

                    //Archive
                    case PolicyType.archive:
                        // Standard vaults get a plain archive. Every other vault type gets
                        // archive-and-purge.
                        if (stvArray[foundStvIndex].Type == tsmVaultType.tsmStandardVault)
                        {
                            //저장소(stv)로 부터 파일 경로(, Job(, 스토리지 볼륨)을 리턴.
                            job = ArchiveFileOrDir(stvArray[foundStvIndex], datasourcePath);
                        }
                        else
                        {
                            job = ArchiveAndPurgeFileOrDir(stvArray[foundStvIndex], datasourcePath);
                        }
                        break;
                }
            }
            else
            {
                Session["errMsg"] = "Data source info not found.";
                DisplayErrorMsg(Session["errMsg"].ToString());
            }
        }
        catch (TsmException ex)
        {
            DisplayErrorMsg("Failed to connect to server (" + ex.ErrorCode + ")");
        }
        catch (Exception ex)
        {
            DisplayErrorMsg(ex.Message);
        }
    }

    // Check whether any segment of the path refers to a parent directory.
    private static bool HasParentSegment(string path)
    {
        foreach (string segment in path.Split('\\', '/'))
        {
            // A segment of two or more characters made only of dots and spaces counts as a parent
            // reference, e.g. "..", "..." or ". .". A single "." is let through.
            if (segment.Length > 1 && segment.TrimEnd(' ', '.').Length == 0)
            {
                return true;
            }
        }
        return false;
    }

    // Start a recall job.
    protected void StartBtn_Click(object sender, EventArgs e)
    {
        Job job = new Job(IntPtr.Zero, string.Empty, tsmJobType.tsmUnknownJob);

        string fileOrDirPath = TextBox1.Text;

        if (!String.IsNullOrEmpty(fileOrDirPath))
        {
            StartPolicyExecution(clientMachineName, fileOrDirPath, ref job, PolicyType.recall);

            // A job is stored only when it was actually started.
            if (!String.IsNullOrEmpty(job.ID))
            {
                Session["Job"] = job;
            }
        }

        if (!String.IsNullOrEmpty(job.ID))
        {
            Session["inputTextBox"] = TextBox1.Text;
            // "Migration" labels a recall and "Archiving" an archive for ProgressPage.
            Session["policyType"] = "Migration";
            Response.Redirect("ProgressPage.aspx", false);
            Response.Flush();
        }
    }

    // Start a archive job.
    protected void StartBtn0_Click(object sender, EventArgs e)
    {
        Job job = new Job(IntPtr.Zero, string.Empty, tsmJobType.tsmUnknownJob);

        string fileOrDirPath = TextBox1.Text;

        if (!String.IsNullOrEmpty(fileOrDirPath))
        {
            StartPolicyExecution(clientMachineName, fileOrDirPath, ref job, PolicyType.archive);

            if (!String.IsNullOrEmpty(job.ID))
            {
                Session["Job"] = job;
            }
        }

        if (!String.IsNullOrEmpty(job.ID))
        {
            Session["inputTextBox"] = TextBox1.Text;
            Session["policyType"] = "Archiving";
            Response.Redirect("ProgressPage.aspx", false);
            Response.Flush();
        }
    }
}

// Stand-in for the shell extension that creates the archiving jobs of the user-controlled archiving
// client (018): for a share and one of its policies, as the client synced them, it writes a Jobs row
// (status CREATED) and a Files row a path into the client's database (UCA_Config.db under the
// program's settings folder), then sets the named event ClientJobUpdationEvent. Under Mono a named
// event is not shared between processes: the client then takes the job at its next 5 s poll.
// Usage: mono ClientJobWriter.exe SHARE_PATH POLICY_NAME PATH...   (a path ending in '\' is a folder)
// Prints the new job's guid.
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        string database = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fabrikam", "Fabrikam Storage Manager", "UCA_Config.db");
        if (args.Length < 3 || !File.Exists(database))
        {
            Console.Error.WriteLine("usage: ClientJobWriter SHARE_PATH POLICY_NAME PATH... (with the client's database at " + database + ")");
            return 2;
        }
        string jobGuid = Guid.NewGuid().ToString();
        using (var connection = new SQLiteConnection("Data Source=" + database))
        {
            connection.Open();
            var find = new SQLiteCommand("SELECT Shares.ShareID, Policies.PolicyID FROM Shares, Policies WHERE Policies.ShareID = Shares.ShareID AND Shares.Share = @Share AND Policies.Policy = @Policy", connection);
            find.Parameters.AddWithValue("@Share", args[0]);
            find.Parameters.AddWithValue("@Policy", args[1]);
            string shareGuid, policyGuid;
            using (var reader = find.ExecuteReader())
            {
                if (!reader.Read())
                {
                    Console.Error.WriteLine("No policy '" + args[1] + "' on share '" + args[0] + "'.");
                    return 1;
                }
                shareGuid = reader.GetString(0);
                policyGuid = reader.GetString(1);
            }
            using (var transaction = connection.BeginTransaction())
            {
                var job = new SQLiteCommand("INSERT INTO Jobs (JobID, ShareID, PolicyID, CTime, Status) VALUES (@JobID, @ShareID, @PolicyID, @CTime, 1)", connection, transaction);
                job.Parameters.AddWithValue("@JobID", jobGuid);
                job.Parameters.AddWithValue("@ShareID", shareGuid);
                job.Parameters.AddWithValue("@PolicyID", policyGuid);
                job.Parameters.AddWithValue("@CTime", DateTime.Now.ToFileTime());
                job.ExecuteNonQuery();
                for (int i = 2; i < args.Length; i++)
                {
                    var file = new SQLiteCommand("INSERT INTO Files (JobID, Path, IsDirectory, MTime, Status) VALUES (@JobID, @Path, @IsDirectory, 0, 0)", connection, transaction);
                    file.Parameters.AddWithValue("@JobID", jobGuid);
                    file.Parameters.AddWithValue("@Path", args[i].TrimEnd('\\'));
                    file.Parameters.AddWithValue("@IsDirectory", args[i].EndsWith("\\"));
                    file.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }
        EventWaitHandle updation;
        if (EventWaitHandle.TryOpenExisting("ClientJobUpdationEvent", out updation))
        {
            updation.Set();
        }
        Console.WriteLine(jobGuid);
        return 0;
    }
}

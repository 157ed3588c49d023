// Stand-in for Active Directory as the MVC web client (011) reads it through System.DirectoryServices
// (the current forest, its domains and their trusts) and System.DirectoryServices.AccountManagement
// (finding users and groups), which Mono lacks or can't serve here. It answers from the file that the
// environment variable DIRECTORY_STUB_FILE names, a line an entry, tab-separated:
//   domain  NAME  TRUSTED   a domain: 0 one of this machine's forest, which the web process's own
//                           account may search; 1 a domain the forest trusts, searched only as one
//                           of its accounts (the thread impersonating it, see stubs/win32 advapi32)
//   user    DOMAIN  NAME  PASSWORD  SID
//   group   DOMAIN  NAME  SID
// Without the file this machine belongs to no domain. Only the members the site calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace System.DirectoryServices.ActiveDirectory
{
    using System.DirectoryServices.AccountManagement;

    public class Forest
    {
        public DomainCollection Domains { get; } = new DomainCollection();

        public static Forest GetCurrentForest()
        {
            var forest = new Forest();
            forest.Domains.AddRange(DirectoryFile.Lines("domain").Where(d => d[2] == "0").Select(d => new Domain { Name = d[1] }));
            if (forest.Domains.Count == 0)
                throw new InvalidOperationException("Current security context is not associated with an Active Directory domain or forest.");
            return forest;
        }
    }

    public class DomainCollection : List<Domain>
    {
    }

    public class Domain
    {
        public string Name { get; internal set; }

        // A domain of the forest trusts every domain the file marks as trusted.
        public TrustRelationshipInformationCollection GetAllTrustRelationships()
        {
            var trusts = new TrustRelationshipInformationCollection();
            trusts.AddRange(DirectoryFile.Lines("domain").Where(d => d[2] == "1").Select(d => new TrustRelationshipInformation { TargetName = d[1] }));
            return trusts;
        }
    }

    public class TrustRelationshipInformationCollection : List<TrustRelationshipInformation>
    {
    }

    public class TrustRelationshipInformation
    {
        public string TargetName { get; internal set; }
    }
}

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2,
    }

    // The directory file's lines of one kind.
    static class DirectoryFile
    {
        public static IEnumerable<string[]> Lines(string kind)
        {
            string path = Environment.GetEnvironmentVariable("DIRECTORY_STUB_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return new string[0][];
            return File.ReadAllLines(path).Select(l => l.Split('\t')).Where(l => l[0] == kind).ToList();
        }
    }

    /// <summary>
    /// A domain, bound with the calling thread's account: a trusted domain answers only one of its
    /// own accounts.
    /// </summary>
    public class PrincipalContext
    {
        const int NameSamCompatible = 2;

        [DllImport("secur32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool GetUserNameEx(int nameFormat, StringBuilder name, ref int size);

        public PrincipalContext(ContextType contextType, string name)
        {
            string[] domain = DirectoryFile.Lines("domain").FirstOrDefault(d => string.Equals(d[1], name, StringComparison.OrdinalIgnoreCase));
            if (contextType != ContextType.Domain || domain == null)
                throw new InvalidOperationException("The server could not be contacted.");
            Name = domain[1];
            if (domain[2] == "1")
            {
                var account = new StringBuilder(512);
                int size = account.Capacity;
                GetUserNameEx(NameSamCompatible, account, ref size);
                if (!DirectoryFile.Lines("user").Any(u => string.Equals(u[1], Name, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(u[1] + "\\" + u[2], account.ToString(), StringComparison.OrdinalIgnoreCase)))
                    throw new UnauthorizedAccessException("Access to the domain " + Name + " is denied to " + account + ".");
            }
        }

        public string Name { get; }

        // The domain's users and groups.
        internal IEnumerable<Principal> Principals() =>
            DirectoryFile.Lines("user").Where(u => string.Equals(u[1], Name, StringComparison.OrdinalIgnoreCase))
                .Select(u => (Principal)new UserPrincipal(this) { SamAccountName = u[2], UserPrincipalName = u[2] + "@" + Name, Sid = new SecurityIdentifier(u[4]) })
                .Concat(DirectoryFile.Lines("group").Where(g => string.Equals(g[1], Name, StringComparison.OrdinalIgnoreCase))
                    .Select(g => new GroupPrincipal(this) { SamAccountName = g[2], Sid = new SecurityIdentifier(g[3]) }));

        // The principal whose account name, user principal name or SID is the identity (case ignored).
        internal T Find<T>(string identity) where T : Principal =>
            Principals().OfType<T>().FirstOrDefault(p => new[] { p.SamAccountName, (p as UserPrincipal)?.UserPrincipalName, p.Sid.Value }
                .Any(n => string.Equals(n, identity, StringComparison.OrdinalIgnoreCase)));
    }

    public abstract class Principal
    {
        protected Principal(PrincipalContext context) => Context = context;

        public PrincipalContext Context { get; }
        public string SamAccountName { get; set; }
        public SecurityIdentifier Sid { get; internal set; }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context) : base(context)
        {
        }

        public string UserPrincipalName { get; set; }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue) => context.Find<UserPrincipal>(identityValue);
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue) => context.Find<GroupPrincipal>(identityValue);
    }

    /// <summary>
    /// Finds the principals of the query filter's kind in its context.
    /// </summary>
    public class PrincipalSearcher
    {
        readonly Principal filter;

        public PrincipalSearcher(Principal queryFilter) => filter = queryFilter;

        public IEnumerable<Principal> FindAll() => filter.Context.Principals().Where(p => p.GetType() == filter.GetType()).ToList();
    }
}

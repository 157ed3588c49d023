/*
 * Serves the admin-only pages that list, inspect, edit, delete and register application users,
 * grant or revoke their access to storage vaults, and search Active Directory for accounts to
 * register. Each action passes the session token captured in the constructor to a UserManager
 * call. It then renders a view from the returned result, or turns a reported error or a thrown
 * exception into the shared "Error" view built from CError. Permissions travel as a short letter
 * string: Detail expands it into checkbox flags on GET and rebuilds it from those flags on POST.
 * The directory side runs SelectDomain, then AddADPrincipal, which can parse and authenticate a
 * typed credential before FindPrincipals queries the chosen domain through the private search
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using CYTERIAWebClientGUI.Models;

namespace CYTERIAWebClientGUI.Controllers
{
    /// <summary>
    /// Every action except GetStorageVault and AddADPrincipal's inner helpers carries AuthorizeUser
    /// with the "admin" role, and each public action wraps its work in try/catch so a failure comes
    /// back as a rendered Error view rather than an unhandled exception.
    /// </summary>
    public class UserController : Controller
    {
        /// <summary>
        /// The token is read from the current HTTP session when the controller is created, so an
        /// instance must be built inside a request that has session state. If there is no "Token"
        /// entry, token is null and is passed on as is.
        /// </summary>
        public UserController()
        {
            UserManager = new UserManager();
            token = (String)System.Web.HttpContext.Current.Session["Token"];
        }

        /// <summary>
        /// Set only in the constructor. Every user, permission and vault operation in this
        /// controller goes through this instance.
        /// </summary>
        internal UserManager UserManager { get; set; }
        /// <summary>
        /// Session token cast to String. It is supplied as the last argument of each UserManager
        /// call.
        /// </summary>
        internal String token { get; set; }

        //
        // GET: /User/
        [AuthorizeUser(Roles = "admin")]
        public ActionResult Index()
        {
            try
            {
                ResultUserInformationList resultList = UserManager.EnumerateUserInformation(token);
                // Two kinds of failure end in the same Error view: an error reported through the
                // result's HasError/Message pair, with the message wrapped in a new Exception, and
                // an exception thrown during the call.
                if (resultList.HasError == true)
                {
                    return View("Error", new CError(new Exception(resultList.Message), "User", "Index"));
                }

                return View(resultList);
            }
            catch (Exception e)
            {
                return View("Error", new CError(e, "User", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin")]
        [HttpGet]
        public ActionResult Detail(String SID)
        {
            try
            {
                // A fresh model whose permission flags keep their default values unless a letter
                // checked below sets them.
                UserInformationDetail detail = new UserInformationDetail();

                ResultUserInformation result = UserManager.GetUserInformation(SID, token);
                if (result.HasError == true)
                {
                    return View("Error", new CError(new Exception(result.Message), "User", "Index"));
                }

                // Status is copied before the vault lookup, because that lookup may overwrite it.
                detail.HasError = result.HasError;
                detail.Message = result.Message;

                detail.SID = result.User.SID;
                detail.UserName = result.User.UserName;
                detail.UserType = result.User.UserType;

                // Permission should be converted to respective boolean values
                if (result.User.UserPermission.Contains("a"))
                {
                    detail.IsAdmin = true;
                }

                // An admin is also shown as having storage vault access. The letter mapping is:
                // "a" sets IsAdmin and HasStvAccess, "w" sets HasStvAccess, "l" sets
                // HasWebLinkAccess, and "u" sets HasClientPoliciesAccess. For example, "al" yields
                // IsAdmin, HasStvAccess and HasWebLinkAccess, and leaves HasClientPoliciesAccess
                // unset.
                if (result.User.UserPermission.Contains("a")
                     || result.User.UserPermission.Contains("w"))
                {
                    detail.HasStvAccess = true;
                }

                if (result.User.UserPermission.Contains("l"))
                {
                    detail.HasWebLinkAccess = true;
                }

                if (result.User.UserPermission.Contains("u"))
                {
                    detail.HasClientPoliciesAccess = true;
                }

                // List associated storage vaults
                StorageVaults vaults = UserManager.AssociatedStorageVaultBySID(SID, token);
                // A failure while listing vaults does not abort the page. HasError is set, the
                // vault error message replaces the one from the user lookup, and the view is still
                // rendered with whatever stvList holds.
                if(vaults.HasError == true)
                {
                    detail.HasError = true;
                    detail.Message = vaults.ErrorMessage;
                }

                detail.StorageVaults = vaults.stvList;
                return View(detail);
            }
            catch (Exception e)
            {
                return View("Error", new CError(e, "User", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        public ActionResult Detail(UserInformationDetail info)
        {
            try
            {
                // SID, name and type are taken from the stored record returned by
                // GetUserInformation, not from the posted form. Only the permission string is
                // built from the submitted checkboxes.
                UserInformation newInfo = new UserInformation();

                ResultUserInformation result = UserManager.GetUserInformation(info.SID, token);
                if (result != null)
                {
                    newInfo.SID = result.User.SID;
                    newInfo.UserName = result.User.UserName;
                    newInfo.UserType = result.User.UserType;

                    // Permission should be converted to respective boolean values
                    String newPermission = String.Empty;
                    // "w" is set first and "a" then replaces it, so an admin's string never
                    // carries "w"; "l" and "u" are appended afterwards. For example, IsAdmin,
                    // HasStvAccess and HasWebLinkAccess all checked gives "a" and then "al". Only
                    // HasClientPoliciesAccess checked gives "u", and nothing checked leaves
                    // String.Empty.
                    if (info.HasStvAccess == true)
                    {
                        newPermission = "w";  // Initialize
                    }

                    if (info.IsAdmin == true)
                    {
                        newPermission = "a";  // Initialize
                    }

                    if (info.HasWebLinkAccess == true)
                    {
                        newPermission += "l";
                    }

                    if (info.HasClientPoliciesAccess == true)
                    {
                        newPermission += "u";
                    }

                    newInfo.UserPermission = newPermission;
                }

                ResultUserInformation newResult = new ResultUserInformation();
                // On success the browser is redirected to the GET Detail for the SID returned by
                // the update, so the page reloads from stored data rather than from the posted
                // form.
                newResult = UserManager.UpdateUserInformation(newInfo, token);
                if (newResult.HasError == true)
                {
                    return View("Error", new CError(new Exception(newResult.Message), "User", "Index"));
                }

                return RedirectToAction("Detail", new { SID = newResult.User.SID });
            }
            catch (Exception e)
            {
                return View("Error", new CError(e, "User", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(String SID)
        {
            try
            {
                // The SID comes from the posted form, which ValidateAntiForgeryToken checks first.
                // On success the user is sent back to the list.
                ResultStatus status = UserManager.DeleteUserInformation(SID, token);
                if (status.HasError == true)
                {
                    return View("Error", new CError(new Exception(status.Message), "User", "Index"));
                }

                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                return View("Error", new CError(e, "User", "Index"));
            }
        }

        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult RemovePermission(String SID, String VaultUID, int requestType = 1)
        {
            try
            {
                ResultStatus status = UserManager.RemoveUserPermission(SID, VaultUID, token);
                if (status.HasError == true)
                {
                    return View("Error", new CError(new Exception(status.Message), "User", "Index"));
                }

                // requestType decides where to return. The default value 1 goes to the Storage
                // controller's vault detail, and any other value goes to this controller's user
                // detail for the same SID.
                if (requestType == 1)   // request from a Storage Vault detail
                {
                    return RedirectToAction("Detail", "Storage", new { vaultUID = VaultUID });
                }
                else                    // request from a User detail
                {
                    return RedirectToAction("Detail", "User", new { SID = SID });
                }
            }
            catch (Exception e)
            {
                return View("Error", new CError(e, "User", "Index"));
            }
        }

        /// <summary>
        /// Register lists of AD users as CYTERIA users from Active Directory
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Add(String id, String name, String type)
        {
            try
            {
                UserInformation info = new UserInformation();
                info.SID = id;
                info.UserName = name;
                info.UserType = type;
                // A newly registered user starts with "w" only. The GET Detail shows this as
                // storage vault access without admin, web link or client policy rights.
                info.UserPermission = "w";  // Initialize

                ResultUserInformation result = new ResultUserInformation();
                result = UserManager.SetUserInformation(info, token);
                if (result.HasError == true)
                {
                    return View("Error", new CError(new Exception(result.Message), "User", "Index"));
                }

                // The redirect uses the SID from the returned result, not the id that was posted.
                return RedirectToAction("Detail", new { SID = result.User.SID });
            }
            catch (Exception e)
            {
                return View("Error", new CError(e, "User", "Index"));
            }
        }

        /// <summary>
        /// Assigning CYTERIA user permission of a Storage Vault (Returns a partial view)
        /// </summary>
        /// <param name="vaultUID"></param>
        /// <returns></returns>
        [AuthorizeUser(Roles = "admin")]
        [HttpGet]
        public ActionResult Assign(String vaultUID)
        {
            try
            {
                // GetSelectiveUsers returns the users for this vault, with Selected marking each
                // one's current permission state. The POST overload compares a submitted list of
                // this same shape against a fresh copy of it.
                SelectiveUserInformationModel sInfo = UserManager.GetSelectiveUsers(vaultUID, token);
                if (sInfo.HasError == true)
                {
                    return PartialView("Error", new CError(new Exception(sInfo.Message), "User", "Index"));
                }

                return PartialView("_AssignUser", sInfo);
            }
            catch (Exception e)
            {
                return PartialView("Error", new CError(e, "Storage", "Index"));
            }
        }

        /// <summary>
        /// Assigning CYTERIA user permission of a Storage Vault (Grant a new permission)
        /// </summary>
        /// <param name="newInfo"></param>
        /// <returns></returns>
        [AuthorizeUser(Roles = "admin")]
        [HttpPost]
        public ActionResult Assign(SelectiveUserInformationModel newInfo)
        {
            // Get a list of CYTERIA users associated with the storage vault
            SelectiveUserInformationModel sInfo;

            // Get a list of selected permissions
            List<SelectiveUserInformation> infoList;
            // Get a list of unselected permissions
            List<SelectiveUserInformation> invinfoList;

            try
            {
                // Current state is read again from the server rather than taken from the form. The
                // submitted list only supplies the wanted Selected flag for each SID.
                sInfo = UserManager.GetSelectiveUsers(newInfo.VaultUID, token);

                // SELECTED -- Permission Grant/Remove
                // Get a list of selected user list first.
                // IF SELECTED users are exist ON USER LIST, do nothing.
                // IF SELECTED users are NOT exist ON USER LIST, grant permission.
                infoList = newInfo.UserList.Where(m => m.Selected == true).ToList();
                // Grant pass. A user checked in the form gets AddUserPermission only when the
                // current list shows them unselected, so users who already have permission cost no
                // call.
                foreach (SelectiveUserInformation info in infoList)
                {
                    SelectiveUserInformation eInfo 
                        = sInfo.UserList.FirstOrDefault(usr => usr.User.SID == info.User.SID);
                    
                    if(eInfo != null)   // Already has permission
                    {
                        if (eInfo.Selected == false)
                        {
                            // Grant permission
                            UserStorageVaultPermission pInfo = new UserStorageVaultPermission();
                            pInfo.SID = info.User.SID;
                            pInfo.VaultUID = newInfo.VaultUID;
                            pInfo.Path = "";

                            ResultStatus status = UserManager.AddUserPermission(pInfo, token);
                            if (status.HasError == true)
                            {
                                return View("Error", new CError(new Exception(status.Message), "User", "Index"));
                            }
                        }
                    }
                    else
                    {
                        // A submitted SID that is not in the current list stops processing with a
                        // generic error. Calls already made in earlier iterations stay in effect,
                        // because each grant or removal is a separate request.
                        return View("Error", new CError(new Exception("Something goes wrong."), "User", "Index"));
                    }
                }

                // SELECTED -- Permission Grant/Remove
                // Get a list of unselected user list first.
                // IF UNSELECTED users are exist ON USER LIST, remove permission.
                // IF UNSELECTED users are NOT exist ON USER LIST, do nothing.
                invinfoList = newInfo.UserList.Where(m => m.Selected == false).ToList();
                // Removal pass, mirroring the grant pass. For example, current {A selected, B
                // unselected} and submitted {A unchecked, B checked} leads to one
                // AddUserPermission for B in the first loop and one RemoveUserPermission for A
                // here.
                foreach (SelectiveUserInformation invInfo in invinfoList)
                {
                    SelectiveUserInformation eInfo
                        = sInfo.UserList.FirstOrDefault(usr => usr.User.SID == invInfo.User.SID);

                    if (eInfo != null)   // Already has permission
                    {
                        if (eInfo.Selected == true)
                        {
                            // Remove permission
                            ResultStatus status = UserManager.RemoveUserPermission(invInfo.User.SID, newInfo.VaultUID, token);
                            if (status.HasError == true)
                            {
                                return View("Error", new CError(new Exception(status.Message), "User", "Index"));
                            }
                        }
                    }
                    else
                    {
                        return View("Error", new CError(new Exception("Something goes wrong."), "User", "Index"));
                    }
                }

                // After both passes succeed, the browser returns to the vault's detail page in the
                // Storage controller.
                return RedirectToAction("Detail", "Storage", new { vaultUID = newInfo.VaultUID });
            }
            catch (Exception e)
            {
                return PartialView("Error", new CError(e, "Storage", "Index"));
            }
        }

        /// <summary>
        /// View Storage Vault component (used in a modal)
        /// </summary>
        /// <returns></returns>
        [AuthorizeUser(Roles = "admin")]
        public ActionResult GetStorageVault()
        {
            // Renders a fixed partial with no model and no call to UserManager.
            return PartialView("_AssignStorageVault");
        }

        /// <summary>
        /// Gets a list of domains to show a dialog (used in a modal)
        /// </summary>
        /// <returns></returns>
        [AuthorizeUser(Roles = "admin")]
        [HttpGet]
        public ActionResult SelectDomain()
        {
            try
            {
                List<String> domainList = GetDomains();
                // The list is sorted before the count check. With exactly one entry the chooser is
                // skipped and the browser is redirected straight to AddADPrincipal with that
                // domain.
                domainList.Sort();
                if (domainList.Count == 1)
                {
                    return RedirectToAction("AddADPrincipal", "User", new { DomainName = domainList[0] }); // Domain name can be ommitted
                }
                // GetDomains can add the same name both as a domain and as a trust target, and
                // Distinct removes repeats only here. Because Count is taken before Distinct, one
                // name listed twice still shows the chooser, with a single choice.
                return PartialView("_SelectDomain", domainList.Distinct());
            }
            catch (Exception e)
            {
                return PartialView("Error", new CError(e, "User", "Index"));
            }
        }

        /// <summary>
        /// Get a list of domains (and trusted domains as well if exist)
        /// </summary>
        /// <returns></returns>
        private List<String> GetDomains()
        {
            List<String> list = new List<String>();

            try
            {
                // Walks every domain of the current forest, adding the domain's name and then the
                // target name of each of its trust relationships.
                foreach (System.DirectoryServices.ActiveDirectory.Domain domain 
                    in System.DirectoryServices.ActiveDirectory.Forest.GetCurrentForest().Domains)
                {
                    list.Add(domain.Name);

                    // If trust enumeration fails for one domain, the error is ignored, so that
                    // domain stays listed and the walk continues with the next domain.
                    try
                    {
                        System.DirectoryServices.ActiveDirectory.TrustRelationshipInformationCollection tInfo = domain.GetAllTrustRelationships();
                        foreach (System.DirectoryServices.ActiveDirectory.TrustRelationshipInformation trust in tInfo)
                        {
                            list.Add(trust.TargetName);
                        }
                    }
                    catch (Exception) {}
                }
            }
            catch (Exception e)
            {
                // An outer failure is rethrown only when nothing has been collected. Otherwise the
                // partial list gathered so far is returned.
                if (list.Count == 0)
                {
                    throw e;
                }
            }

            return list;
        }

        /// <summary>
        /// Add AD principals with provided account credential (to authenticate whether user has permission to get Active Directory objects)
        /// 
        /// 1) If user canceled, it would be handled in Javascript
        /// 2) If adPrincipal is null, show AD credential page
        ///    If user tried to do a search with an empty principal name (wildcard can be used), find all objects under the specific domain
        /// 3) If edPrincipal is not null, check whether submitted account credential is valid
        ///    If credential is valid, search objects against the specific domain with provided principal name (wildcard can be used)
        ///    If credential is not valid, show an error message on AD credential page
        /// 
        /// </summary>
        /// <param name="adPrincipal"></param>
        /// <returns></returns>
        [AuthorizeUser(Roles = "admin")]
        public ActionResult AddADPrincipal(ADPrincipal adPrincipal)
        {
            try
            {
                // When model validation fails, the partial is rendered without a view model.
                if (ModelState.IsValid)
                {
                    ADPrincipalViewModel adPrincipalViewModel = new ADPrincipalViewModel();

                    // A non-empty UserName selects the explicit-credential path. An empty one
                    // searches under the identity the request already runs as.
                    if (!String.IsNullOrEmpty(adPrincipal.UserName))
                    {
                        // First, get the user name and domain name separately.
                        //      1) From 'user', read username and domain name separately => E.g. mylabuser@lab.example
                        //      2) From 'domain\user', read domain and username separately => E.g. LABDOMAIN\mylabuser

                        bool isUserFirst = true;
                        String userName; String domainName;

                        int atIdx = adPrincipal.UserName.IndexOf('@');
                        if (atIdx <= 0)
                        {
                            atIdx = adPrincipal.UserName.IndexOf('\\');
                            isUserFirst = false;
                        }

                        // A separator at position 0, a trailing separator such as "user@", or no
                        // separator at all falls through to using the whole input as the user name
                        // together with the posted DomainName.
                        if ((atIdx > 0) && (atIdx != adPrincipal.UserName.Length - 1))  // Malformed data should be ignored
                        {
                            userName = (isUserFirst == true) 
                                    ? adPrincipal.UserName.Substring(0, atIdx) : adPrincipal.UserName.Substring(atIdx + 1);
                            domainName = (isUserFirst == true) 
                                    ? adPrincipal.UserName.Substring(atIdx + 1) : adPrincipal.UserName.Substring(0, atIdx);
                        }
                        else
                        {
                            userName = adPrincipal.UserName;
                            domainName = adPrincipal.DomainName;
                        }


                        try
                        {
                            // User credential is provided, authenticate it and get a list of Active Directory principals
                            using (NativeSecurityTokenHandler securityToken
                                = NativeSecurityTokenHandler.ImpersonateUser(domainName, userName, adPrincipal.Password))
                            {
                                adPrincipalViewModel = FindPrincipals(adPrincipal);
                            }
                        }
                        catch (Win32Exception e)
                        {
                            // E.g. Invalid username or password => 1326
                            if (e.NativeErrorCode == 1326)
                            {
                                ModelState.AddModelError("", e.Message);
                                // Keeps the chosen domain available to the credential form when it
                                // is shown again.
                                ViewData["domainName"] = adPrincipal.DomainName;
                                return PartialView("_ADCredential");
                            }
                        }
                    }
                    else
                    {
                        // Default credential
                        try
                        {
                            // With the default credential, any failure of the search is reported
                            // as "Credentials required" on the credential form instead of on the
                            // Error view.
                            adPrincipalViewModel = FindPrincipals(adPrincipal);
                        }
                        catch (Exception)
                        {
                            ModelState.AddModelError("", "Credentials required");
                            ViewData["domainName"] = adPrincipal.DomainName;
                            return PartialView("_ADCredential");
                        }
                    }

                    return PartialView("_AddADPrincipal", adPrincipalViewModel);
                }

                // Default user first
                return PartialView("_AddADPrincipal");
            }
            catch (Exception e)
            {
                return PartialView("Error", new CError(e, "User", "Index"));
            }
        }

        /// <summary>
        /// Find user and group principals from Active Directory
        /// </summary>
        /// <param name="adPrincipal"></param>
        /// <returns></returns>
        private ADPrincipalViewModel FindPrincipals(ADPrincipal adPrincipal)
        {
            ADPrincipalViewModel viewModel = new ADPrincipalViewModel();
            
            // An empty PrincipalName lists every qualifying user and then every group in the
            // domain. Otherwise a single named lookup is made.
            if (String.IsNullOrEmpty(adPrincipal.PrincipalName))
            {
                List<UserPrincipal> userList = GetActiveDirectoryUsers(adPrincipal.DomainName);
                List<GroupPrincipal> groupList = GetActiveDirectoryGroups(adPrincipal.DomainName);

                foreach (UserPrincipal user in userList)
                {
                    SelectADPrincipalEditorViewModel eModel = new SelectADPrincipalEditorViewModel()
                    {
                        PrincipalId = user.Sid.Value,
                        PrincipalName = user.UserPrincipalName,
                        PrincipalType = "User"
                    };

                    viewModel.ADPrincipalList.Add(eModel);
                }

                foreach (GroupPrincipal group in groupList)
                {
                    SelectADPrincipalEditorViewModel eModel = new SelectADPrincipalEditorViewModel()
                    {
                        PrincipalId = group.Sid.Value,
                        PrincipalName = group.SamAccountName + " (" + adPrincipal.DomainName + ")",
                        PrincipalType = "Group"
                    };

                    viewModel.ADPrincipalList.Add(eModel);
                }
            }
            else
            {
                // The named lookup tries users first and consults groups only when no user
                // matches, so a name matching both yields only the user. No match at all leaves
                // the list empty.
                PrincipalContext pc = new PrincipalContext(ContextType.Domain, adPrincipal.DomainName);             // user's domain
                UserPrincipal usr = UserPrincipal.FindByIdentity(pc, adPrincipal.PrincipalName);                    // Find any users
                if (usr != null)
                {
                    SelectADPrincipalEditorViewModel eModel = new SelectADPrincipalEditorViewModel()
                    {
                        PrincipalId = usr.Sid.Value,
                        PrincipalName = usr.UserPrincipalName,
                        PrincipalType = "User"
                    };

                    viewModel.ADPrincipalList.Add(eModel);
                }
                else
                {
                    GroupPrincipal gp = GroupPrincipal.FindByIdentity(pc, adPrincipal.PrincipalName);               // Find any groups
                    if (gp != null)
                    {
                        SelectADPrincipalEditorViewModel eModel = new SelectADPrincipalEditorViewModel()
                        {
                            PrincipalId = gp.Sid.Value,
                            PrincipalName = gp.SamAccountName + " (" + adPrincipal.DomainName + ")",
                            PrincipalType = "Group"
                        };

                        viewModel.ADPrincipalList.Add(eModel);
                    }
                }
            }

            // The final sort by PrincipalName interleaves users and groups, replacing the
            // users-then-groups order in which they were added.
            viewModel.ADPrincipalList = 
                viewModel.ADPrincipalList.OrderBy(m => m.PrincipalName).ToList();   // Order by name

            return viewModel;
        }

        /// <summary>
        /// Get a list of AD users
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        private List<UserPrincipal> GetActiveDirectoryUsers(String domainName)
        {
            List<UserPrincipal> userList = new List<UserPrincipal>();

            PrincipalContext pc = new PrincipalContext(ContextType.Domain, domainName);     // user's domain
            // An empty UserPrincipal acts as the query-by-example filter, so FindAll returns every
            // user object in the domain.
            UserPrincipal usr = new UserPrincipal(pc);                                   // construct a new object

            PrincipalSearcher sr = new PrincipalSearcher(usr);
            foreach (Principal srResults in sr.FindAll())
            {
                UserPrincipal userResult = (UserPrincipal)srResults;
                // Users without a UserPrincipalName are dropped here, so they never appear in the
                // full listing that FindPrincipals builds from this result.
                if (userResult != null && userResult.UserPrincipalName != null)
                {
                    userList.Add(userResult);
                }
            }

            return userList;
        }

        /// <summary>
        /// Get a list of AD groups
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        private List<GroupPrincipal> GetActiveDirectoryGroups(String domainName)
        {
            List<GroupPrincipal> groupList = new List<GroupPrincipal>();

            PrincipalContext pc = new PrincipalContext(ContextType.Domain, domainName);     // user's domain
            GroupPrincipal grp = new GroupPrincipal(pc);                                 // construct a new object

            PrincipalSearcher sr = new PrincipalSearcher(grp);
            foreach (Principal srResults in sr.FindAll())
            {
                GroupPrincipal groupResult = (GroupPrincipal)srResults;
                // Unlike the user search, no entries are filtered out; every group the searcher
                // returns is kept.
                groupList.Add(groupResult);
            }

            return groupList;
        }

    }
}

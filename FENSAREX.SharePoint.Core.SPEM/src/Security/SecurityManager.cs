/*
 * Keeps a list of Active Directory domain settings that is loaded from and saved to an XML
 * document, and resolves account names to user, group or generic member objects. The constructor
 * fills Domains from SecurityConfig/ActiveDirectory/Domains/Domain nodes, and GetXmlString writes
 * the same shape back with the user name and password passed through CryptoUtils. GetMember is the
 * main lookup. Under elevated SharePoint privileges it tries a directory user search, then a group
 * search, then the Win32 LookupAccountName call, and otherwise returns a placeholder marked as not
 * found. Domains is the shared state: GetPrincipalContext takes per-domain credentials from it by
 * NetBIOS name, and AddDomain and DiscoverDomains append to it.
 */
using FENSAREX.SharePoint.Core.SPEM.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.DirectoryServices.ActiveDirectory;

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    /// <summary>
    /// Between calls only Domains persists. Each user or group lookup opens its own
    /// PrincipalContext and disposes it when the lookup ends.
    /// </summary>
    public class SecurityManager
    {
        #region Native Methods

        /// <summary>
        /// SetLastError is true so that Marshal.GetLastWin32Error, read after a failed call,
        /// returns the code that the buffer-resize retry in GetMemberFromLookupAccountName depends
        /// on.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool LookupAccountName(
            string lpSystemName,
            string lpAccountName,
            [MarshalAs(UnmanagedType.LPArray)]byte[] Sid,
            ref uint cbSid,
            StringBuilder ReferencedDomainName,
            ref uint cchReferencedDomainName,
            out SID_NAME_USE peUse);
        /// <summary>
        /// On success the API allocates the string SID itself and returns a pointer to it. The
        /// caller must release that memory with LocalFree, which is why LocalFree is imported next.
        /// </summary>
        [DllImport("advapi32", SetLastError = true, CharSet = CharSet.Auto)]
        static extern Boolean ConvertSidToStringSid(
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)]
                Byte[] pSID,
                out IntPtr ptrSid);
        [DllImport("kernel32.dll")]
        static extern IntPtr LocalFree(IntPtr hMem);
        const int NO_ERROR = 0;
        /// <summary>
        /// GetMemberFromLookupAccountName treats these two codes as a sizing problem. It retries
        /// with the sizes the first call reported, and any other failure code ends the lookup with
        /// null.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;
        const int ERROR_INVALID_FLAGS = 1004;

        #endregion

        #region Properties
        /// <summary>
        /// Configuração dos dominios
        /// </summary>
        public List<SecurityDomain> Domains
        {
            // GetDomain, GetDomainByDnsName, GetXmlString and DiscoverDomains loop over this list
            // with no null check, so it must stay non-null. InitConfig, AddDomain and
            // DiscoverDomains append to it, and only DiscoverDomains skips entries that already
            // exist.
            get;
            set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Construtor usado para obter a lista de usuários e grupos de um active directory.
        /// </summary>
        /// <param name="xmlDoc">Configuração do xml.</param>
        public SecurityManager(XmlDocument xmlDoc)
        {
            // The list must exist before InitConfig runs, because InitConfig adds to it. A null or
            // empty document therefore still leaves an empty, usable list.
            Domains = new List<SecurityDomain>(0);

            InitConfig(xmlDoc);
        }
        #endregion

        /// <summary>
        /// Turns each Domain element into one SecurityDomain and appends it in document order.
        /// Duplicates are kept, so GetDomain will return the first one.
        /// </summary>
        private void InitConfig(XmlDocument xmlDoc)
        {
            // A null document is not an error. The manager simply starts with no configured
            // domains.
            if (xmlDoc != null)
            {
                // The XPath is evaluated from the document node, so the root element must be
                // SecurityConfig. Any other root yields no nodes and no domains.
                XmlNodeList xmlDomains = xmlDoc.SelectNodes("SecurityConfig/ActiveDirectory/Domains/Domain");
                string dnsName;
                string netBiosName;
                string userName;
                string password;
                SecurityDomain domain;

                foreach (XmlNode xmlDomain in xmlDomains)
                {
                    // A missing attribute comes back as an empty string, not null. A Domain
                    // element with no credentials therefore produces empty UserName and Password,
                    // which GetPrincipalContext reads as "use the current identity".
                    dnsName = GetAttributeValue("DnsName", xmlDomain);
                    netBiosName = GetAttributeValue("NetBiosName", xmlDomain);
                    userName = GetAttributeValue("UserName", xmlDomain);
                    password = GetAttributeValue("Password", xmlDomain);

                    // Decryption errors are swallowed and the raw attribute text is kept. If the
                    // user name fails, the password is not attempted and stays raw. If only the
                    // password fails, the user name is decrypted but the password stays raw.
                    try
                    {
                        userName = CryptoUtils.Decrypt(userName);
                        password = CryptoUtils.Decrypt(password);
                    }
                    catch { }

                    // No duplicate check is made. Two Domain nodes with the same NetBiosName both
                    // end up in the list.
                    domain = new SecurityDomain(dnsName, netBiosName, userName, password);
                    Domains.Add(domain);
                }
            }
        }

        /// <summary>
        /// Reading a missing attribute through the indexer gives null, and taking its Value throws.
        /// The catch turns that case, and a node with no attribute collection, into an empty
        /// string.
        /// </summary>
        private String GetAttributeValue(String name, XmlNode xmlNode)
        {
            try
            {
                return xmlNode.Attributes[name].Value;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the same element path that InitConfig reads, so the output can be fed back into
        /// the constructor. It produces one Domain element per list entry, in list order, under
        /// SecurityConfig, ActiveDirectory and Domains.
        /// </summary>
        public string GetXmlString()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlConfig = xmlDoc.CreateElement("SecurityConfig");
            xmlDoc.AppendChild(xmlConfig);

            XmlElement xmlActiveDirectory = xmlDoc.CreateElement("ActiveDirectory");
            xmlConfig.AppendChild(xmlActiveDirectory);

            XmlElement xmlDomains = xmlDoc.CreateElement("Domains");
            xmlActiveDirectory.AppendChild(xmlDomains);

            XmlElement xmlDomain;

            foreach (SecurityDomain domain in this.Domains)
            {
                xmlDomain = xmlDoc.CreateElement("Domain");
                xmlDomains.AppendChild(xmlDomain);

                xmlDomain.Attributes.Append(CreateAttribute("DnsName", domain.DnsName, xmlDoc));
                xmlDomain.Attributes.Append(CreateAttribute("NetBiosName", domain.NetBiosName, xmlDoc));
                // Only the credentials go through Encrypt, matching the Decrypt calls in
                // InitConfig. DnsName and NetBiosName are written as plain text.
                xmlDomain.Attributes.Append(CreateAttribute("UserName", CryptoUtils.Encrypt(domain.UserName), xmlDoc));
                xmlDomain.Attributes.Append(CreateAttribute("Password", CryptoUtils.Encrypt(domain.Password), xmlDoc));
            }

            // No XML declaration is appended, so the string starts directly with the
            // SecurityConfig element.
            return xmlDoc.OuterXml;
        }

        private XmlAttribute CreateAttribute(String name, String value, XmlDocument xmlDoc)
        {
            XmlAttribute attribute = xmlDoc.CreateAttribute(name);
            attribute.Value = value;
            return attribute;
        }

        /// <summary>
        /// Appends without checking for an existing entry with the same names. Callers that need
        /// uniqueness must check with GetDomain or GetDomainByDnsName first.
        /// </summary>
        public void AddDomain(string dnsName, string netBiosName, string userName, string password)
        {
            SecurityDomain domain = new SecurityDomain(dnsName, netBiosName, userName, password);

            this.Domains.Add(domain);
        }

        /// <summary>
        /// Linear scan that returns the first entry whose NetBiosName matches exactly, using
        /// case-sensitive ordinal comparison, or null. GetPrincipalContext passes an upper-cased
        /// prefix, so an account "dom\jdoe" looks up "DOM". That matches a stored NetBiosName of
        /// "DOM" but not "Dom".
        /// </summary>
        public SecurityDomain GetDomain(string netBiosName)
        {
            foreach (SecurityDomain domain in this.Domains)
            {
                if (domain.NetBiosName.Equals(netBiosName)) return domain;
            }

            return null;
        }

        /// <summary>
        /// Same first-match, case-sensitive scan, but on DnsName. DiscoverDomains uses it to avoid
        /// adding a forest domain or trust target that is already listed.
        /// </summary>
        public SecurityDomain GetDomainByDnsName(string dnsName)
        {
            foreach (SecurityDomain domain in this.Domains)
            {
                if (domain.DnsName.Equals(dnsName)) return domain;
            }

            return null;
        }

        /// <summary>
        /// Tries a user search, then a group search, then a native SID lookup. Within the delegate
        /// every outcome, including an exception, leaves a non-null SecurityMember to return.
        /// loadMembers is passed on so a found user or group also gets its groups and members
        /// filled in.
        /// </summary>
        public SecurityMember GetMember(String accountName, Boolean loadMembers)
        {
            SecurityMember account = null;

            // The whole lookup runs inside the elevated delegate. The directory searches and the
            // native call therefore run under the elevated identity rather than the request's
            // user.
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                try
                {
                    // Read inside the elevated block, this context type is reused for every
                    // PrincipalContext built in this lookup, both the default ones and the
                    // per-domain ones.
                    ContextType contextType = UserPrincipal.Current.ContextType;

                    // Users are tried first. A name that exists as both a user and a group is
                    // therefore always returned as the user.
                    account = GetUserAccount(accountName, loadMembers, contextType);

                    if (account == null)
                    {
                        account = GetGroupAccount(accountName, loadMembers, contextType);
                    }

                    if (account == null)
                    {
                        // This fallback only proves that Windows can resolve the name. The
                        // returned member carries nothing but the account name, and IsFound is set
                        // to true here because that resolution succeeded.
                        account = GetMemberFromLookupAccountName(accountName);
                        if (account != null) account.IsFound = true;
                    }

                    // Nothing matched, so a placeholder with only the name is returned and IsFound
                    // is false. Callers can tell "not found" apart from an error, because HasError
                    // stays unset here.
                    if (account == null)
                    {
                        account = new SecurityMember(accountName);
                        account.IsFound = false;
                    }
                    else
                    {
                        try
                        {
                            byte[] sid;
                            string domainName;
                            FENSAREX.SharePoint.Core.SPEM.Security.SID_NAME_USE accountType;
                            // Refines the domain name by asking the namespace-level Authorization
                            // helper about the account's SamAccountName on its ConnectedServer. If
                            // that fails or throws, the account keeps the domain name it already
                            // had.
                            Boolean success = Authorization.LookupAccountName(account.ConnectedServer, account.SamAccountName, out sid, out domainName, out accountType);
                            if (success)
                            {
                                account.DomainName = domainName;
                                account.SetGroupDomainName();
                                account.SetUserDomainName();
                            }
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    // An exception can arrive after account was already assigned, for example
                    // during member loading. In that case the partly built object is kept and
                    // flagged, rather than replaced.
                    if (account == null) account = new SecurityMember(accountName);
                    account.IsFound = false;
                    account.HasError = true;
                    account.ErrorMessage = ex.Message;
                    account.ErrorStackTrace = ex.StackTrace;
                }
            });

            return account;
        }

        /// <summary>
        /// Resolves a name through the Win32 API against the local system, since lpSystemName is
        /// null. It returns null on any failure, and otherwise a SecurityMember that holds only the
        /// given name.
        /// </summary>
        private SecurityMember GetMemberFromLookupAccountName(String strAccountName)
        {
            // These are first-guess buffer sizes, 30 bytes for the SID and 30 characters for the
            // domain. When they are too small, the API reports the real sizes through the ref
            // parameters.
            UInt32 cbSid = 30;
            Byte[] Sid = new Byte[cbSid];
            StringBuilder domainName = new StringBuilder(30);
            UInt32 cchReferencedDomainName = (UInt32)domainName.Capacity;
            SID_NAME_USE peUse;
            int error = 0;

            // On a size failure the API writes the needed SID byte count into cbSid and the needed
            // domain length into cchReferencedDomainName. Example: a domain name needing 40
            // characters makes this call fail, and the count comes back as 40.
            if (!LookupAccountName(null, strAccountName, Sid, ref cbSid, domainName, ref cchReferencedDomainName, out peUse))
            {
                error = Marshal.GetLastWin32Error();

                // Both buffers are regrown to the reported sizes and the call is made once more.
                // The retry's own failure returns null, and there is no third attempt.
                if (error == ERROR_INSUFFICIENT_BUFFER || error == ERROR_INVALID_FLAGS)
                {
                    Sid = new Byte[cbSid];
                    domainName.EnsureCapacity((Int32)cchReferencedDomainName);
                    error = 0;
                    if (!LookupAccountName(null, strAccountName, Sid, ref cbSid, domainName, ref cchReferencedDomainName, out peUse)) return null;

                }
            }

            // Reached with a non-zero code only when the first call failed for a reason other than
            // buffer size.
            if (error != 0) return null;

            IntPtr ptrSid;

            // The SID is converted only to confirm that it is valid. A failed conversion returns
            // null, just like a failed lookup.
            if (!ConvertSidToStringSid(Sid, out ptrSid)) return null;

            Marshal.PtrToStringAuto(ptrSid);

            // The string buffer was allocated by ConvertSidToStringSid and has to be released here
            // once it is no longer needed.
            LocalFree(ptrSid);

            return new SecurityMember(strAccountName);
        }

        /// <summary>
        /// Mirrors the Win32 SID_NAME_USE values, starting at 1 and numbered in order, so
        /// SidTypeComputer is 9. It is used only as the out type of the private LookupAccountName
        /// import. GetMember uses a separate namespace-level enum of the same name.
        /// </summary>
        private enum SID_NAME_USE
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer,
        }

        /// <summary>
        /// Picks how to connect for a NETBIOS prefix. With no configured domain it uses the default
        /// context of the given type. A configured domain with both credentials empty connects by
        /// name under the current identity. Otherwise it connects with the stored credentials.
        /// </summary>
        private PrincipalContext GetPrincipalContext(String domainName, ContextType contextType)
        {
            try
            {
                PrincipalContext context = null;

                SecurityDomain domain = GetDomain(domainName);

                if (domain == null)
                {
                    // An unknown prefix does not fail. The search then runs in the default
                    // context, which may not be the domain named in the account.
                    context = new PrincipalContext(contextType);
                }
                else
                {
                    // Both credentials must be empty to skip them. If only one is empty, the next
                    // branch still runs and passes the empty value as a credential.
                    if (String.IsNullOrEmpty(domain.UserName) && String.IsNullOrEmpty(domain.Password))
                    {
                        context = new PrincipalContext(contextType, domainName);
                    }
                    else
                    {
                        context = new PrincipalContext(contextType, domainName, domain.UserName, domain.Password);
                    }
                }

                return context;

            }
            catch { throw; }
        }

        /// <summary>
        /// Returns the first user whose SamAccountName matches, or null. A name with exactly one
        /// backslash is searched in that domain's context. Any other shape is searched whole, as a
        /// SamAccountName, in the default context.
        /// </summary>
        private SecurityUser GetUserAccount(String accountName, Boolean loadMembers, ContextType contextType)
        {
            SecurityUser adAccount = null;
            Principal principal = null;
            // Examples: "DOM\jdoe" splits into two parts and searches "jdoe" in the context for
            // "DOM". "jdoe" has one part and "a\b\c" has three, and both are searched whole in the
            // default context.
            String[] splitAccountName = accountName.Split('\\');

            if (splitAccountName.Length == 2)
            {
                // The context and the query-by-example principal are disposed when the using
                // blocks end. The SecurityUser and any loaded groups are built before that point.
                using (PrincipalContext principalContext = this.GetPrincipalContext(splitAccountName[0].ToUpper(), contextType))
                {
                    using (UserPrincipal userPrincipal = new UserPrincipal(principalContext) { SamAccountName = splitAccountName[1] })
                    {
                        // The query-by-example search matches on the properties set on
                        // userPrincipal, here only SamAccountName. FindOne returns the first hit
                        // or null.
                        PrincipalSearcher searcher = new PrincipalSearcher(userPrincipal);

                        principal = searcher.FindOne();

                        if (principal != null)
                        {
                            // The cast holds because a UserPrincipal filter only returns user
                            // principals.
                            adAccount = new SecurityUser((UserPrincipal)principal);
                        }

                        if (adAccount != null && principal != null)
                        {
                            if (loadMembers)
                            {
                                this.LoadUserGroups((UserPrincipal)principal, adAccount);
                            }
                        }
                    }
                }

                // Returning here keeps the default-context search below for names that do not have
                // exactly one backslash.
                return adAccount;
            }

            // Same search as above, but in the default context and with the unsplit name.
            using (PrincipalContext principalContext = new PrincipalContext(contextType))
            {
                using (UserPrincipal userPrincipal = new UserPrincipal(principalContext) { SamAccountName = accountName })
                {
                    PrincipalSearcher searcher = new PrincipalSearcher(userPrincipal);

                    principal = searcher.FindOne();

                    if (principal != null)
                    {
                        adAccount = new SecurityUser((UserPrincipal)principal);
                    }

                    if (adAccount != null && principal != null)
                    {
                        if (loadMembers)
                        {
                            this.LoadUserGroups((UserPrincipal)principal, adAccount);
                        }
                    }
                }
            }

            return adAccount;
        }

        /// <summary>
        /// Same structure and name rules as GetUserAccount, but for groups. When loadMembers is
        /// set, it fills in both the groups this group belongs to and its members.
        /// </summary>
        private SecurityGroup GetGroupAccount(String accountName, Boolean loadMembers, ContextType contextType)
        {
            SecurityGroup adAccount = null;
            Principal principal = null;
            String[] splitAccountName = accountName.Split('\\');

            if (splitAccountName.Length == 2)
            {
                using (PrincipalContext principalContext = this.GetPrincipalContext(splitAccountName[0].ToUpper(), contextType))
                {
                    using (GroupPrincipal groupPrincipal = new GroupPrincipal(principalContext) { SamAccountName = splitAccountName[1] })
                    {
                        PrincipalSearcher searcher = new PrincipalSearcher(groupPrincipal);

                        principal = searcher.FindOne();

                        if (principal != null)
                        {
                            adAccount = new SecurityGroup((GroupPrincipal)principal);
                        }

                        if (adAccount != null && principal != null)
                        {
                            if (loadMembers)
                            {
                                // The two loaders each keep their own sorted lists and each append
                                // to the same collections on groupAccount. The groups and users
                                // they find are therefore not cross-checked for duplicates.
                                this.LoadGroupGroups((GroupPrincipal)principal, adAccount);
                                this.LoadGroupUsers((GroupPrincipal)principal, adAccount);
                            }
                        }
                    }
                }

                return adAccount;
            }

            using (PrincipalContext principalContext = new PrincipalContext(contextType))
            {
                using (GroupPrincipal groupPrincipal = new GroupPrincipal(principalContext) { SamAccountName = accountName })
                {
                    PrincipalSearcher searcher = new PrincipalSearcher(groupPrincipal);

                    principal = searcher.FindOne();

                    if (principal != null)
                    {
                        adAccount = new SecurityGroup((GroupPrincipal)principal);
                    }

                    if (adAccount != null && principal != null)
                    {
                        if (loadMembers)
                        {
                            this.LoadGroupGroups((GroupPrincipal)principal, adAccount);
                            this.LoadGroupUsers((GroupPrincipal)principal, adAccount);
                        }
                    }
                }
            }

            return adAccount;
        }

        /// <summary>
        /// Collects a user's groups in two passes, first authorization groups and then direct
        /// groups. Each pass is guarded separately, so a failure in one still keeps what the other
        /// found.
        /// </summary>
        private void LoadUserGroups(UserPrincipal userPrincipal, SecurityUser userAccount)
        {
            // Each kind is kept in its own list keyed by Login, sorted with the default string
            // comparer. A Login seen a second time, in either pass, goes to DuplicateMembers
            // instead of the list.
            SortedList<String, SecurityGroup> groups = new SortedList<String, SecurityGroup>(0);
            SortedList<String, SecurityMember> members = new SortedList<String, SecurityMember>(0);
            SortedList<String, SecurityUser> users = new SortedList<String, SecurityUser>(0);

            try
            {
                // GetAuthorizationGroups returns the security groups the user belongs to,
                // including through nesting.
                using (PrincipalSearchResult<Principal> results = userPrincipal.GetAuthorizationGroups())
                {
                    foreach (Principal principal in results)
                    {
                        if (principal is GroupPrincipal)
                        {
                            using (GroupPrincipal groupPrincipal = (GroupPrincipal)principal)
                            {
                                SecurityGroup group = new SecurityGroup(groupPrincipal);

                                // Principals whose wrapper has an empty DomainName are dropped
                                // entirely, not counted as duplicates.
                                if (!String.IsNullOrEmpty(group.DomainName))
                                {
                                    if (!groups.ContainsKey(group.Login))
                                    {
                                        groups.Add(group.Login, group);
                                    }
                                    else
                                    {
                                        userAccount.DuplicateMembers.Add(group);
                                    }
                                }
                            }
                        }
                        else if (principal is UserPrincipal)
                        {
                            using (UserPrincipal uPrincipal = (UserPrincipal)principal)
                            {
                                SecurityUser member = new SecurityUser(uPrincipal);

                                if (!String.IsNullOrEmpty(member.DomainName))
                                {
                                    if (!users.ContainsKey(member.Login))
                                    {
                                        users.Add(member.Login, member);
                                    }
                                    else
                                    {
                                        userAccount.DuplicateMembers.Add(member);
                                    }
                                }
                            }
                        }
                        else
                        {
                            SecurityMember member = new SecurityMember(principal);

                            if (!String.IsNullOrEmpty(member.DomainName))
                            {
                                if (!members.ContainsKey(member.Login))
                                {
                                    members.Add(member.Login, member);
                                }
                                else
                                {
                                    userAccount.DuplicateMembers.Add(member);
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            //CARREGAR GRUPOS DIRETOS
            try
            {
                // Direct groups share the same key lists. A direct group that was already returned
                // as an authorization group in the first pass is therefore recorded in
                // DuplicateMembers.
                using (PrincipalSearchResult<Principal> results = userPrincipal.GetGroups())
                {
                    foreach (Principal principal in results)
                    {
                        if (principal is GroupPrincipal)
                        {
                            using (GroupPrincipal groupPrincipal = (GroupPrincipal)principal)
                            {
                                SecurityGroup group = new SecurityGroup(groupPrincipal);

                                if (!String.IsNullOrEmpty(group.DomainName))
                                {
                                    if (!groups.ContainsKey(group.Login))
                                    {
                                        groups.Add(group.Login, group);
                                    }
                                    else
                                    {
                                        userAccount.DuplicateMembers.Add(group);
                                    }
                                }
                            }
                        }
                        else if (principal is UserPrincipal)
                        {
                            using (UserPrincipal uPrincipal = (UserPrincipal)principal)
                            {
                                SecurityUser member = new SecurityUser(uPrincipal);

                                if (!String.IsNullOrEmpty(member.DomainName))
                                {
                                    if (!users.ContainsKey(member.Login))
                                    {
                                        users.Add(member.Login, member);
                                    }
                                    else
                                    {
                                        userAccount.DuplicateMembers.Add(member);
                                    }
                                }
                            }
                        }
                        else
                        {
                            SecurityMember member = new SecurityMember(principal);

                            if (!String.IsNullOrEmpty(member.DomainName))
                            {
                                if (!members.ContainsKey(member.Login))
                                {
                                    members.Add(member.Login, member);
                                }
                                else
                                {
                                    userAccount.DuplicateMembers.Add(member);
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // The lists are appended only after both passes. Each collection on the user therefore
            // receives its entries in Login order for that kind.
            userAccount.Groups.AddRange(groups.Values);
            userAccount.Members.AddRange(members.Values);
            userAccount.Users.AddRange(users.Values);
        }

        /// <summary>
        /// Fills groupAccount with the groups that contain this group, using the same Login dedup
        /// as LoadUserGroups. There is no try block, so a directory error surfaces in GetMember's
        /// catch as HasError.
        /// </summary>
        private void LoadGroupGroups(GroupPrincipal groupPrincipal, SecurityGroup groupAccount)
        {
            SortedList<String, SecurityGroup> groups = new SortedList<String, SecurityGroup>(0);
            SortedList<String, SecurityMember> members = new SortedList<String, SecurityMember>(0);
            SortedList<String, SecurityUser> users = new SortedList<String, SecurityUser>(0);

            // GetGroups on a group principal returns the groups it is a direct member of.
            PrincipalSearchResult<Principal> results = groupPrincipal.GetGroups();

            foreach (Principal principal in results)
            {
                if (principal is GroupPrincipal)
                {
                    using (GroupPrincipal gPrincipal = (GroupPrincipal)principal)
                    {
                        SecurityGroup group = new SecurityGroup(gPrincipal);

                        if (!String.IsNullOrEmpty(group.DomainName))
                        {
                            if (!groups.ContainsKey(group.Login))
                            {
                                groups.Add(group.Login, group);
                            }
                            else
                            {
                                groupAccount.DuplicateMembers.Add(group);
                            }
                        }
                    }
                }
                else if (principal is UserPrincipal)
                {
                    using (UserPrincipal uPrincipal = (UserPrincipal)principal)
                    {
                        SecurityUser member = new SecurityUser(uPrincipal);

                        if (!String.IsNullOrEmpty(member.DomainName))
                        {
                            if (!users.ContainsKey(member.Login))
                            {
                                users.Add(member.Login, member);
                            }
                            else
                            {
                                groupAccount.DuplicateMembers.Add(member);
                            }
                        }
                    }
                }
                else
                {
                    SecurityMember member = new SecurityMember(principal);

                    if (!String.IsNullOrEmpty(member.DomainName))
                    {
                        if (!members.ContainsKey(member.Login))
                        {
                            members.Add(member.Login, member);
                        }
                        else
                        {
                            groupAccount.DuplicateMembers.Add(member);
                        }
                    }
                }
            }

            // These become the first sorted run in each collection. LoadGroupUsers appends its own
            // run after them.
            groupAccount.Groups.AddRange(groups.Values);
            groupAccount.Members.AddRange(members.Values);
            groupAccount.Users.AddRange(users.Values);
        }

        /// <summary>
        /// Lists the group's members through GetMembers with recursive set to true, so members
        /// reached through nested groups are included. Kinds and dedup follow the same rules as the
        /// other loaders.
        /// </summary>
        private void LoadGroupUsers(GroupPrincipal groupPrincipal, SecurityGroup groupAccount)
        {
            SortedList<String, SecurityGroup> groups = new SortedList<String, SecurityGroup>(0);
            SortedList<String, SecurityMember> members = new SortedList<String, SecurityMember>(0);
            SortedList<String, SecurityUser> users = new SortedList<String, SecurityUser>(0);

            // As in LoadGroupGroups, exceptions here are not caught locally and reach GetMember.
            PrincipalSearchResult<Principal> results = groupPrincipal.GetMembers(true);

            foreach (Principal principal in results)
            {
                if (principal is GroupPrincipal)
                {
                    using (GroupPrincipal gPrincipal = (GroupPrincipal)principal)
                    {
                        SecurityGroup group = new SecurityGroup(gPrincipal);

                        if (!String.IsNullOrEmpty(group.DomainName))
                        {
                            if (!groups.ContainsKey(group.Login))
                            {
                                groups.Add(group.Login, group);
                            }
                            else
                            {
                                groupAccount.DuplicateMembers.Add(group);
                            }
                        }
                    }
                }
                else if (principal is UserPrincipal)
                {
                    using (UserPrincipal uPrincipal = (UserPrincipal)principal)
                    {
                        SecurityUser member = new SecurityUser(uPrincipal);

                        if (!String.IsNullOrEmpty(member.DomainName))
                        {
                            if (!users.ContainsKey(member.Login))
                            {
                                users.Add(member.Login, member);
                            }
                            else
                            {
                                groupAccount.DuplicateMembers.Add(member);
                            }
                        }
                    }
                }
                else
                {
                    SecurityMember member = new SecurityMember(principal);

                    if (!String.IsNullOrEmpty(member.DomainName))
                    {
                        if (!members.ContainsKey(member.Login))
                        {
                            members.Add(member.Login, member);
                        }
                        else
                        {
                            groupAccount.DuplicateMembers.Add(member);
                        }
                    }
                }
            }

            // These are appended after LoadGroupGroups' entries. The same Login can therefore
            // appear twice in a collection, once from each loader, without being listed in
            // DuplicateMembers.
            groupAccount.Groups.AddRange(groups.Values);
            groupAccount.Members.AddRange(members.Values);
            groupAccount.Users.AddRange(users.Values);
        }

        /// <summary>
        /// Adds every domain of the current forest and every trust target of the forest that is not
        /// already listed by DnsName. Directory errors propagate to the caller.
        /// </summary>
        public void DiscoverDomains()
        {
            using (Forest currentForest = Forest.GetCurrentForest())
            {
                SecurityDomain securityDomain;
                DomainCollection domainList;

                try
                {
                    // Forest domains come first, keyed by their DNS name.
                    domainList = currentForest.Domains;
                    foreach (Domain domain in domainList)
                    {
                        securityDomain = GetDomainByDnsName(domain.Name);
                        if (securityDomain == null)
                        {
                            // Discovered entries have an empty NetBiosName and no credentials.
                            // GetDomain will not match them for an account prefix until a
                            // NetBiosName is set, and GetXmlString will save them with empty
                            // values.
                            this.AddDomain(domain.Name, "", "", "");
                        }
                    }
                }
                catch { throw; }

                try
                {
                    // Trust targets are added by TargetName after the forest's own domains. A
                    // target that is already listed, whether from configuration or from the loop
                    // above, is skipped.
                    TrustRelationshipInformationCollection trusts = currentForest.GetAllTrustRelationships();
                    foreach (TrustRelationshipInformation extTrust in trusts)
                    {
                        securityDomain = GetDomainByDnsName(extTrust.TargetName);
                        if (securityDomain == null)
                        {
                            this.AddDomain(extTrust.TargetName, "", "", "");
                        }
                    }
                }
                catch { throw; }
            }
        }
    }
}

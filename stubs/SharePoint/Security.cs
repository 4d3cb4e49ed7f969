// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): users, groups, permission levels, role assignments and securable objects of the in-memory farm.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPException : Exception
    {
        public SPException() { }
        public SPException(string message) : base(message) { }
        public SPException(string message, Exception inner) : base(message, inner) { }
    }

    public static partial class SPSecurity
    {
        public delegate void CodeToRunElevated();

        /// <summary>Runs the code as the farm account; the in-memory farm has no accounts to switch, so it just runs it.</summary>
        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            if (secureCode == null) throw new ArgumentNullException("secureCode");
            secureCode();
        }
    }

    #region Principals

    /// <summary>Stored user or group of a site collection; the public SPUser/SPGroup objects are views of it from one web.</summary>
    internal abstract class PrincipalData
    {
        public int Id;
        public string Name;
    }

    internal sealed class UserData : PrincipalData
    {
        public string Login;
        public string Email = "";
        public string Notes = "";
        public string Sid = "";
        public bool IsDomainGroup;
        public bool IsSiteAdmin;
        public bool IsSiteAuditor;
    }

    internal sealed class GroupData : PrincipalData
    {
        public string Description = "";
        public int OwnerId;
        public List<int> Members = new List<int>();
        public bool AllowMembersEditMembership;
        public bool AllowRequestToJoinLeave;
        public bool AutoAcceptRequestToJoinLeave;
        public bool OnlyAllowMembersViewMembership = true;
        public string RequestToJoinLeaveEmailSetting = "";
        public string DistributionGroupAlias = "";
        public string DistributionGroupEmail = "";
        public string DistributionGroupErrorMessage = "";
    }

    public abstract class SPMember
    {
        public abstract int ID { get; }
    }

    public abstract class SPPrincipal : SPMember
    {
        internal SPPrincipal(PrincipalData data, SPWeb parentWeb)
        {
            Data = data;
            ParentWeb = parentWeb;
        }

        internal PrincipalData Data { get; private set; }

        public override int ID
        {
            get { return Data.Id; }
        }

        public string Name
        {
            get { return Data.Name; }
            set { Data.Name = value; }
        }

        public SPWeb ParentWeb { get; private set; }

        internal static SPPrincipal Create(PrincipalData data, SPWeb web)
        {
            UserData user = data as UserData;
            if (user != null) return new SPUser(user, web);
            return new SPGroup((GroupData)data, web);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class SPUser : SPPrincipal
    {
        internal SPUser(UserData data, SPWeb parentWeb) : base(data, parentWeb) { }

        private UserData User
        {
            get { return (UserData)Data; }
        }

        public string LoginName
        {
            get { return User.Login; }
        }

        public string Email
        {
            get { return User.Email; }
            set { User.Email = value ?? ""; }
        }

        public string Notes
        {
            get { return User.Notes; }
            set { User.Notes = value ?? ""; }
        }

        public string Sid
        {
            get { return User.Sid; }
        }

        public bool IsDomainGroup
        {
            get { return User.IsDomainGroup; }
        }

        public bool IsSiteAdmin
        {
            get { return User.IsSiteAdmin; }
            set { User.IsSiteAdmin = value; }
        }

        public bool IsSiteAuditor
        {
            get { return User.IsSiteAuditor; }
        }

        /// <summary>The site groups the user is a member of.</summary>
        public SPGroupCollection Groups
        {
            get
            {
                SPWeb web = ParentWeb;
                return new SPGroupCollection(web, () => web.SiteData.Groups.Where(g => g.Members.Contains(ID)).ToList());
            }
        }

        /// <summary>
        /// The empty body is where this stub differs from SharePoint: there, changes made through
        /// the setters are kept only after Update is called. Here every setter writes straight into
        /// the shared UserData, so changes are visible to other SPUser views at once, with or
        /// without this call.
        /// </summary>
        public void Update()
        {
        }
    }

    public sealed class SPGroup : SPPrincipal
    {
        internal SPGroup(GroupData data, SPWeb parentWeb) : base(data, parentWeb) { }

        private GroupData Group
        {
            get { return (GroupData)Data; }
        }

        public string Description
        {
            get { return Group.Description; }
            set { Group.Description = value ?? ""; }
        }

        public SPMember Owner
        {
            get
            {
                PrincipalData owner = ParentWeb.SiteData.FindPrincipal(Group.OwnerId);
                return owner == null ? null : SPPrincipal.Create(owner, ParentWeb);
            }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                Group.OwnerId = value.ID;
            }
        }

        public bool AllowMembersEditMembership { get { return Group.AllowMembersEditMembership; } set { Group.AllowMembersEditMembership = value; } }
        public bool AllowRequestToJoinLeave { get { return Group.AllowRequestToJoinLeave; } set { Group.AllowRequestToJoinLeave = value; } }
        public bool AutoAcceptRequestToJoinLeave { get { return Group.AutoAcceptRequestToJoinLeave; } set { Group.AutoAcceptRequestToJoinLeave = value; } }
        public bool OnlyAllowMembersViewMembership { get { return Group.OnlyAllowMembersViewMembership; } set { Group.OnlyAllowMembersViewMembership = value; } }
        public string RequestToJoinLeaveEmailSetting { get { return Group.RequestToJoinLeaveEmailSetting; } set { Group.RequestToJoinLeaveEmailSetting = value ?? ""; } }
        public string DistributionGroupAlias { get { return Group.DistributionGroupAlias; } }
        public string DistributionGroupEmail { get { return Group.DistributionGroupEmail; } }
        public string DistributionGroupErrorMessage { get { return Group.DistributionGroupErrorMessage; } }

        /// <summary>The group's members; adding a login not in the site adds it to the site too.</summary>
        public SPUserCollection Users
        {
            get
            {
                SPWeb web = ParentWeb;
                GroupData group = Group;
                return new SPUserCollection(web,
                    () => group.Members.Select(id => web.SiteData.FindPrincipal(id)).OfType<UserData>().ToList(),
                    user => { if (!group.Members.Contains(user.Id)) group.Members.Add(user.Id); },
                    user => group.Members.Remove(user.Id));
            }
        }

        public void AddUser(SPUser user)
        {
            Users.AddUser(user);
        }

        public void RemoveUser(SPUser user)
        {
            Users.Remove(user.LoginName);
        }

        /// <summary>
        /// The empty body is where this stub differs from SharePoint: there, property and
        /// membership changes are saved only when Update is called. Here the setters and the Users
        /// collection write straight into the shared GroupData, so changes are live at once, and
        /// leaving out Update loses nothing in this stub.
        /// </summary>
        public void Update()
        {
        }
    }

    public sealed class SPUserCollection : SPBaseCollection<SPUser>
    {
        private readonly SPWeb web;
        private readonly Action<UserData> add;
        private readonly Action<UserData> remove;

        internal SPUserCollection(SPWeb web, Func<IList<UserData>> source, Action<UserData> add, Action<UserData> remove)
            : base(() => source().Select(u => new SPUser(u, web)).ToList())
        {
            this.web = web;
            this.add = add;
            this.remove = remove;
        }

        /// <summary>The user with this login; a missing login is an error, as in SharePoint.</summary>
        public SPUser this[string loginName]
        {
            get
            {
                SPUser user = Items.FirstOrDefault(u => string.Equals(u.LoginName, loginName, StringComparison.OrdinalIgnoreCase));
                if (user == null) throw new SPException("User cannot be found.");
                return user;
            }
        }

        public SPUser GetByID(int id)
        {
            SPUser user = Items.FirstOrDefault(u => u.ID == id);
            if (user == null) throw new SPException("User cannot be found.");
            return user;
        }

        public void Add(string loginName, string email, string name, string notes)
        {
            if (add == null) throw new SPException("Users cannot be added to this collection.");
            UserData user = web.SiteData.EnsureUser(loginName, name, email);
            if (notes != null) user.Notes = notes;
            add(user);
        }

        internal void AddUser(SPUser user)
        {
            if (add == null) throw new SPException("Users cannot be added to this collection.");
            add((UserData)user.Data);
        }

        public void Remove(string loginName)
        {
            if (remove == null) throw new SPException("Users cannot be removed from this collection.");
            remove((UserData)this[loginName].Data);
        }
    }

    public sealed class SPGroupCollection : SPBaseCollection<SPGroup>
    {
        private readonly SPWeb web;

        internal SPGroupCollection(SPWeb web, Func<IList<GroupData>> source)
            : base(() => source().Select(g => new SPGroup(g, web)).ToList())
        {
            this.web = web;
        }

        public SPGroup this[string name]
        {
            get
            {
                SPGroup group = Items.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
                if (group == null) throw new SPException("Group cannot be found.");
                return group;
            }
        }

        public SPGroup GetByID(int id)
        {
            SPGroup group = Items.FirstOrDefault(g => g.ID == id);
            if (group == null) throw new SPException("Group cannot be found.");
            return group;
        }

        public SPGroup GetByName(string name)
        {
            return this[name];
        }

        /// <summary>Adds a site group (groups always belong to the site collection).</summary>
        public void Add(string name, SPMember owner, SPUser defaultUser, string description)
        {
            if (web.SiteData.Groups.Any(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new SPException(string.Format("The specified name is already in use: {0}", name));
            GroupData group = new GroupData { Id = web.SiteData.NextPrincipalId(), Name = name, Description = description ?? "", OwnerId = owner == null ? 0 : owner.ID };
            if (defaultUser != null) group.Members.Add(defaultUser.ID);
            web.SiteData.Groups.Add(group);
        }

        public void Remove(string name)
        {
            GroupData group = web.SiteData.Groups.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
            if (group == null) throw new SPException("Group cannot be found.");
            web.SiteData.RemovePrincipal(group);
        }
    }

    #endregion

    #region Permission levels

    public sealed class SPRoleDefinition
    {
        public SPRoleDefinition()
        {
            Description = "";
        }

        public int Id { get; internal set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public SPBasePermissions BasePermissions { get; set; }
        public SPRoleType Type { get; internal set; }
        public bool Hidden { get; internal set; }
        public int Order { get; set; }
        public SPWeb ParentWeb { get; internal set; }

        public void Update()
        {
            // This stub only checks that the level was added to a web, unlike SharePoint, where
            // Update saves changed properties. Here the collection holds this very object, so
            // changes to Name, Description, BasePermissions or Order show at once, even without
            // Update.
            if (ParentWeb == null) throw new SPException("The permission level has not been added to a web.");
        }

        internal SPRoleDefinition CopyTo(SPWeb web)
        {
            return new SPRoleDefinition { Id = Id, Name = Name, Description = Description, BasePermissions = BasePermissions, Type = Type, Hidden = Hidden, Order = Order, ParentWeb = web };
        }
    }

    public sealed class SPRoleDefinitionCollection : SPBaseCollection<SPRoleDefinition>
    {
        private readonly SPWeb web;

        internal SPRoleDefinitionCollection(SPWeb web, IList<SPRoleDefinition> items) : base(items)
        {
            this.web = web;
        }

        /// <summary>The permission level with this name; a missing name is an error.</summary>
        public SPRoleDefinition this[string name]
        {
            get
            {
                SPRoleDefinition def = Items.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
                if (def == null) throw new SPException(string.Format("Permission level cannot be found: {0}", name));
                return def;
            }
        }

        public SPRoleDefinition GetById(int id)
        {
            SPRoleDefinition def = Items.FirstOrDefault(d => d.Id == id);
            if (def == null) throw new SPException(string.Format("Permission level cannot be found: {0}", id));
            return def;
        }

        public void Add(SPRoleDefinition role)
        {
            if (!web.HasUniqueRoleDefinitions) throw new SPException("This operation is not allowed on a web that inherits permission levels.");
            if (Items.Any(d => string.Equals(d.Name, role.Name, StringComparison.OrdinalIgnoreCase)))
                throw new SPException(string.Format("A permission level with this name already exists: {0}", role.Name));
            role.Id = Math.Max(1073741924, Items.Count == 0 ? 0 : Items.Max(d => d.Id) + 1);
            role.ParentWeb = web;
            Items.Add(role);
        }

        public void Delete(string name)
        {
            Items.Remove(this[name]);
        }

        public void Delete(int id)
        {
            Items.Remove(GetById(id));
        }
    }

    public sealed class SPRoleDefinitionBindingCollection : SPBaseCollection<SPRoleDefinition>
    {
        internal SPRoleDefinitionBindingCollection(IList<SPRoleDefinition> items) : base(items) { }

        public void Add(SPRoleDefinition roleDefinition)
        {
            if (roleDefinition == null) throw new ArgumentNullException("roleDefinition");
            if (!Contains(roleDefinition)) Items.Add(roleDefinition);
        }

        public bool Contains(SPRoleDefinition roleDefinition)
        {
            return roleDefinition != null && Items.Any(d => d.Id == roleDefinition.Id);
        }

        public void Remove(SPRoleDefinition roleDefinition)
        {
            SPRoleDefinition found = Items.FirstOrDefault(d => d.Id == roleDefinition.Id);
            if (found != null) Items.Remove(found);
        }

        public void Remove(int index)
        {
            Items.RemoveAt(index);
        }

        public void RemoveAll()
        {
            Items.Clear();
        }
    }

    #endregion

    #region Role assignments

    /// <summary>A stored role assignment: a principal id and the ids of its permission levels.</summary>
    internal sealed class RoleAssignmentData
    {
        public int PrincipalId;
        public List<int> RoleDefinitionIds = new List<int>();

        public RoleAssignmentData Copy()
        {
            return new RoleAssignmentData { PrincipalId = PrincipalId, RoleDefinitionIds = new List<int>(RoleDefinitionIds) };
        }
    }

    public sealed class SPRoleAssignment
    {
        private readonly string pendingLogin;
        private readonly string pendingEmail;
        private readonly string pendingName;

        public SPRoleAssignment(SPPrincipal principal)
        {
            if (principal == null) throw new ArgumentNullException("principal");
            Member = principal;
            RoleDefinitionBindings = new SPRoleDefinitionBindingCollection(new List<SPRoleDefinition>());
        }

        /// <summary>An assignment for an account that is added to the site when the assignment is added.</summary>
        public SPRoleAssignment(string loginName, string email, string name, string notes)
        {
            // The notes argument is not stored, and Resolve later creates the user without notes,
            // unlike SharePoint, which records the notes on the user it adds.
            pendingLogin = loginName;
            pendingEmail = email;
            pendingName = name;
            RoleDefinitionBindings = new SPRoleDefinitionBindingCollection(new List<SPRoleDefinition>());
        }

        internal SPRoleAssignment(SPSecurableObject parent, SPPrincipal member, IEnumerable<SPRoleDefinition> bindings)
        {
            Parent = parent;
            Member = member;
            RoleDefinitionBindings = new SPRoleDefinitionBindingCollection(new List<SPRoleDefinition>(bindings));
        }

        public SPPrincipal Member { get; private set; }
        public SPRoleDefinitionBindingCollection RoleDefinitionBindings { get; private set; }
        public SPSecurableObject Parent { get; private set; }

        internal void Resolve(SPWeb web)
        {
            if (Member == null)
            {
                UserData user = web.SiteData.EnsureUser(pendingLogin, pendingName, pendingEmail);
                Member = new SPUser(user, web);
            }
        }

        /// <summary>Writes the bindings back to the object the assignment came from.</summary>
        public void Update()
        {
            if (Parent == null) throw new SPException("The role assignment has not been added to an object.");
            Parent.CheckUnique();
            RoleAssignmentData data = Parent.OwnAssignments.FirstOrDefault(a => a.PrincipalId == Member.ID);
            if (data == null)
            {
                data = new RoleAssignmentData { PrincipalId = Member.ID };
                Parent.OwnAssignments.Add(data);
            }
            data.RoleDefinitionIds = RoleDefinitionBindings.Select(d => d.Id).ToList();
        }
    }

    public sealed class SPRoleAssignmentCollection : SPBaseCollection<SPRoleAssignment>
    {
        private readonly SPSecurableObject owner;

        internal SPRoleAssignmentCollection(SPSecurableObject owner)
            : base(() => owner.EffectiveAssignments.Select(a => owner.ToAssignment(a)).Where(a => a != null).ToList())
        {
            this.owner = owner;
        }

        /// <summary>The assignment of the principal; a principal without one is an error.</summary>
        public SPRoleAssignment GetAssignmentByPrincipal(SPPrincipal principal)
        {
            if (principal == null) throw new ArgumentNullException("principal");
            SPRoleAssignment found = Items.FirstOrDefault(a => a.Member.ID == principal.ID);
            if (found == null) throw new ArgumentException("Value does not fall within the expected range.");
            return found;
        }

        /// <summary>Adds the assignment; an existing assignment of the member gains the new bindings.</summary>
        public void Add(SPRoleAssignment roleAssignment)
        {
            owner.CheckUnique();
            roleAssignment.Resolve(owner.ParentWebForSecurity);
            RoleAssignmentData data = owner.OwnAssignments.FirstOrDefault(a => a.PrincipalId == roleAssignment.Member.ID);
            if (data == null)
            {
                data = new RoleAssignmentData { PrincipalId = roleAssignment.Member.ID };
                owner.OwnAssignments.Add(data);
            }
            foreach (SPRoleDefinition def in roleAssignment.RoleDefinitionBindings)
            {
                if (!data.RoleDefinitionIds.Contains(def.Id)) data.RoleDefinitionIds.Add(def.Id);
            }
        }

        public void Remove(SPPrincipal principal)
        {
            RemoveById(principal.ID);
        }

        public void Remove(int index)
        {
            owner.CheckUnique();
            owner.OwnAssignments.RemoveAt(index);
        }

        public void RemoveById(int id)
        {
            owner.CheckUnique();
            owner.OwnAssignments.RemoveAll(a => a.PrincipalId == id);
        }
    }

    public interface ISecurableObject
    {
        bool HasUniqueRoleAssignments { get; }
        SPRoleAssignmentCollection RoleAssignments { get; }
        void BreakRoleInheritance(bool copyRoleAssignments);
        void ResetRoleInheritance();
    }

    /// <summary>An object that carries permissions or inherits them from its parent.</summary>
    public abstract class SPSecurableObject : ISecurableObject
    {
        internal List<RoleAssignmentData> OwnAssignments { get; set; }

        internal abstract SPSecurableObject ParentSecurable { get; }

        internal abstract SPWeb ParentWebForSecurity { get; }

        public virtual bool HasUniqueRoleAssignments
        {
            get { return OwnAssignments != null; }
        }

        public SPSecurableObject FirstUniqueAncestorSecurableObject
        {
            get
            {
                SPSecurableObject current = this;
                while (!current.HasUniqueRoleAssignments && current.ParentSecurable != null)
                {
                    current = current.ParentSecurable;
                }
                return current;
            }
        }

        internal List<RoleAssignmentData> EffectiveAssignments
        {
            get { return FirstUniqueAncestorSecurableObject.OwnAssignments ?? new List<RoleAssignmentData>(); }
        }

        public SPRoleAssignmentCollection RoleAssignments
        {
            get { return new SPRoleAssignmentCollection(this); }
        }

        internal void CheckUnique()
        {
            if (!HasUniqueRoleAssignments)
                throw new SPException("This operation is not allowed on an object that inherits permissions.");
        }

        internal SPRoleAssignment ToAssignment(RoleAssignmentData data)
        {
            SPWeb web = ParentWebForSecurity;
            PrincipalData principal = web.SiteData.FindPrincipal(data.PrincipalId);
            if (principal == null) return null;
            SPRoleDefinitionCollection defs = web.RoleDefinitions;
            List<SPRoleDefinition> bindings = data.RoleDefinitionIds
                .Select(id => defs.FirstOrDefault(d => d.Id == id)).Where(d => d != null).ToList();
            return new SPRoleAssignment(this, SPPrincipal.Create(principal, web), bindings);
        }

        /// <summary>Gives the object its own permissions, copied from the parent's or empty.</summary>
        public virtual void BreakRoleInheritance(bool copyRoleAssignments)
        {
            if (HasUniqueRoleAssignments) return;
            OwnAssignments = copyRoleAssignments
                ? EffectiveAssignments.Select(a => a.Copy()).ToList()
                : new List<RoleAssignmentData>();
        }

        public virtual void ResetRoleInheritance()
        {
            if (ParentSecurable == null) throw new SPException("The top-level web site cannot inherit permissions.");
            OwnAssignments = null;
        }
    }

    #endregion
}

/*
 * Holds the directory details of one user or group account. It is filled either from a Principal
 * or from a typed DOMAIN\name that is marked as not found. Setting DistinguishedName derives
 * DomainName and Login, so SamAccountName must already be set; the Principal constructor assigns
 * it first for that reason. The groups, members, users and duplicates lists start empty, not null.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator.Security
{
    public class SecurityMember
    {
        #region Private
        private string propConnectedServer = "";
        private string propContainer = "";
        private string propContextName = "";
        private string propDescription = "";
        private string propDisplayName = "";
        private string propDistinguishedName = "";
        private string propDomainName = "";
        private List<SecurityMember> propDuplicateMembers = new List<SecurityMember>(0);
        private List<SecurityGroup> propGroups = new List<SecurityGroup>(0);
        private Nullable<Guid> propGuid = null;
        private bool propIsFound = false;
        private string propLogin = "";
        private List<SecurityMember> propMembers = new List<SecurityMember>(0);
        private string propName = "";
        private string propSamAccountName = "";
        private string propStructuralObjectClass = "";
        private string propUserPrincipalName = "";
        private List<SecurityUser> propUsers = new List<SecurityUser>(0);
        #endregion

        #region Constructors
        public SecurityMember()
        {
        }
        /// <summary>
        /// Example: "CORP\ann" sets DomainName "CORP" and SamAccountName "ann". Input that does not
        /// split into exactly two parts, such as "ann" or "a\b\c", leaves DomainName empty and uses
        /// the whole text as SamAccountName. Login keeps the input exactly as given.
        /// </summary>
        public SecurityMember(string strAccountName)
        {
            string[] arrAccountName = strAccountName.Split('\\');
            if (arrAccountName.Length == 2)
            {
                this.DomainName = arrAccountName[0];
                this.SamAccountName = arrAccountName[1];
            }
            else
            {
                this.SamAccountName = strAccountName;
            }

            this.Login = strAccountName;
            this.IsFound = false;
        }

        /// <summary>
        /// Copies the fields one by one and does not set IsFound, which stays false. SamAccountName
        /// is assigned before DistinguishedName because the DistinguishedName setter builds Login
        /// from it.
        /// </summary>
        public SecurityMember(Principal oPrincipal)
        {
            this.ConnectedServer = oPrincipal.Context.ConnectedServer;
            this.Container = oPrincipal.Context.Container;
            this.ContextName = oPrincipal.Context.Name;
            this.Description = oPrincipal.Description;
            this.DisplayName = oPrincipal.DisplayName;
            this.Guid = oPrincipal.Guid;
            this.Name = oPrincipal.Name;
            this.SamAccountName = oPrincipal.SamAccountName;
            this.DistinguishedName = oPrincipal.DistinguishedName;
            this.StructuralObjectClass = oPrincipal.StructuralObjectClass;
            this.UserPrincipalName = oPrincipal.UserPrincipalName;
        }
        #endregion

        #region Public properties
        public string ConnectedServer
        {
            get { return this.propConnectedServer; }
            set { this.propConnectedServer = value; }
        }
        
        public string Container
        {
            get { return this.propContainer; }
            set { this.propContainer = value; }
        }

        public string ContextName
        {
            get { return this.propContextName; }
            set { this.propContextName = value; }
        }

        public string Description
        {
            get { return this.propDescription; }
            set { this.propDescription = value; }
        }
        
        public string DisplayName
        {
            get { return this.propDisplayName; }
            set { this.propDisplayName = value; }
        }

        /// <summary>
        /// Takes the domain from the first DC= component only. Example:
        /// "CN=Ann,OU=Staff,DC=corp,DC=local" with SamAccountName "ann" gives domain "corp" and
        /// Login "CORP\ann", upper-cased through the DomainName getter. A final DC= with no comma
        /// after it takes the rest of the string.
        /// </summary>
        public string DistinguishedName
        {
            get { return this.propDistinguishedName; }
            set 
            { 
                this.propDistinguishedName = value;
                try
                {
                    int intDomainStart = this.DistinguishedName.IndexOf("DC=", 0);
                    if (intDomainStart > -1)
                    {
                        intDomainStart += 3;
                        int intDomainEnd = this.DistinguishedName.IndexOf(",", intDomainStart);
                        if (intDomainEnd > intDomainStart)
                        {
                            this.propDomainName = this.DistinguishedName.Substring(intDomainStart, intDomainEnd - intDomainStart);
                            this.propLogin = this.DomainName + "\\" + this.SamAccountName;
                        }
                        else
                        {
                            this.propDomainName = this.DistinguishedName.Substring(intDomainStart);
                            this.propLogin = this.DomainName + "\\" + this.SamAccountName;
                        }
                    }
                    else
                    {
                        // With no DC= component, Login falls back to SamAccountName and DomainName
                        // keeps its previous value.
                        this.propLogin = this.SamAccountName;
                    }
                }
                catch
                {
                    // A null distinguished name makes IndexOf throw. This catch then sets Login to
                    // SamAccountName and leaves DomainName unchanged.
                    this.propLogin = this.SamAccountName;
                }
            }
        }

        /// <summary>
        /// Stored as given but returned upper-cased, so Login built from it carries the upper-case
        /// form.
        /// </summary>
        public string DomainName
        {
            get { return this.propDomainName.ToUpper();  }
            set { this.propDomainName = value; }
        }

        public List<SecurityMember> DuplicateMembers
        {
            get { return propDuplicateMembers; }
            set { propDuplicateMembers = value; }
        }
       
        public List<SecurityGroup> Groups
        {
            get { return this.propGroups; }
            set { this.propGroups = value; }
        }

        public Nullable<Guid> Guid
        {
            get { return this.propGuid; }
            set { this.propGuid = value; }
        }

        /// <summary>
        /// Only this setter can make it true; both constructors leave it false.
        /// </summary>
        public bool IsFound
        {
            get { return propIsFound; }
            set { propIsFound = value; }
        }

        /// <summary>
        /// Set directly by the account-name constructor, and overwritten whenever DistinguishedName
        /// is assigned.
        /// </summary>
        public string Login
        {
            get { return this.propLogin; }
            set { this.propLogin = value; }
        }

        public List<SecurityMember> Members
        {
            get { return this.propMembers; }
            set {this.propMembers = value;}
        }
        
        public string Name
        {
            get { return this.propName; }
            set { this.propName = value; }
        }

        public string SamAccountName
        {
            get { return this.propSamAccountName; }
            set { this.propSamAccountName = value; }
        }

        public string StructuralObjectClass
        {
            set
            {
                this.propStructuralObjectClass = value;
            }

            get
            {
                return this.propStructuralObjectClass;
            }
        }

        public string UserPrincipalName
        {
            set
            {
                this.propUserPrincipalName = value;
            }

            get
            {
                return this.propUserPrincipalName;
            }
        }

        public List<SecurityUser> Users
        {
            get { return this.propUsers; }
            set {this.propUsers = value;}
        }

        #endregion
    }
}

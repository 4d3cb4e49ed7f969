using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;
using Xunit;

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    public class AccountTests
    {
        public AccountTests()
        {
            Farm.Reset();
        }

        [Fact]
        public void UserIsFoundWithDirectAndNestedGroups()
        {
            SecurityMember member = new SecurityManager((XmlDocument)null).GetMember(@"CONTOSO\alice", true);

            SecurityUser user = Assert.IsType<SecurityUser>(member);
            Assert.True(user.IsFound);
            Assert.Equal("Alice Adams", user.DisplayName);
            Assert.Equal("alice@contoso.local", user.EmailAddress);
            string[] groups = user.Groups.Select(g => g.SamAccountName).ToArray();
            Assert.Contains("Intranet Editors", groups);
            Assert.Contains("All Staff", groups);
        }

        [Fact]
        public void GroupIsFoundWithItsUsers()
        {
            SecurityMember member = new SecurityManager((XmlDocument)null).GetMember(@"CONTOSO\sales", true);

            SecurityGroup group = Assert.IsType<SecurityGroup>(member);
            Assert.Equal(new[] { "bob", "carol" }, group.Users.Select(u => u.SamAccountName).OrderBy(s => s).ToArray());
            Assert.Equal("Global", group.GroupScope);
        }

        [Fact]
        public void WebApplicationPolicyOfAUserListsItsRoleNames()
        {
            SecurityMember member = new SecurityManager((XmlDocument)null).GetMember(@"CONTOSO\spfarm", true);

            var policies = member.GetDataTableWebAppPolicies(new List<Guid> { Farm.IntranetApp });

            Assert.Equal("Full Read", policies.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["UserName"] == @"CONTOSO\spfarm")["Roles"]);
        }

        [Fact]
        public void WebApplicationPolicyTableMarksUserAccountsAsSecurity()
        {
            var policies = Farm.Web(Farm.RootWeb).Site.WebApplication.GetDataTableSiteWebAppPolicies();

            Assert.True((bool)policies.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["AccountName"] == @"CONTOSO\spfarm")["IsSecurity"]);
        }

        [Fact]
        public void UnknownAccountIsNotFound()
        {
            SecurityMember member = new SecurityManager((XmlDocument)null).GetMember(@"CONTOSO\nobody", true);

            Assert.False(member.IsFound);
        }

        [Fact]
        public void DomainCredentialsAreStoredEncryptedAndReadBack()
        {
            SecurityManager manager = new SecurityManager((XmlDocument)null);
            manager.AddDomain("contoso.local", "CONTOSO", @"CONTOSO\reader", "s3cret");
            string xml = manager.GetXmlString();
            Assert.DoesNotContain("s3cret", xml);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            SecurityDomain domain = new SecurityManager(doc).GetDomain("CONTOSO");

            Assert.Equal(@"CONTOSO\reader", domain.UserName);
            Assert.Equal("s3cret", domain.Password);

            SecurityConfig config = new SecurityConfig();
            config.AddDomain("contoso.local", "CONTOSO", @"CONTOSO\reader", "s3cret");
            doc.LoadXml(config.GetXmlString());
            Assert.Equal("s3cret", CryptoUtils.Decrypt(doc.DocumentElement.FirstChild.Attributes["Password"].Value));
        }
    }
}

/*
 * Tests how EbicsCmdHelper turns command-line options and the static EbicsConfig settings into
 * contact and spooler folders, spooler credentials, a contact and an authenticated security
 * medium, and how failures set its ReturnCode. Helper builds an AppArgs with a program name ahead
 * of the given options. The constructor and Dispose both clear the four EbicsConfig values, so
 * each test starts and ends with nothing configured. The tests read a "contacts" folder next to
 * the test assembly that holds Alice.xml and Bob.xml.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EbicsCmd;
using Subsembly.AppBase;
using Subsembly.EBICS;
using Subsembly.EBICS.Admin;
using Xunit;

namespace EbicsAdmin.Tests
{
	// One class: the tests set the library's static configuration, so they must not run in parallel.
	public class EbicsCmdHelperTests : IDisposable
	{
		static readonly string Contacts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts");
		/// <summary>
		/// The GUID the tests expect Alice's contact to carry.
		/// </summary>
		const string AliceGuid = "11111111-2222-3333-4444-555555555555";

		/// <summary>
		/// Clearing in the constructor as well drops values that anything run earlier may have
		/// left.
		/// </summary>
		public EbicsCmdHelperTests() { Dispose(); }

		public void Dispose()
		{
			EbicsConfig.ContactFolderPath = EbicsConfig.SpoolerFolderPath = EbicsConfig.SpoolerUserName = EbicsConfig.SpoolerPassword = null;
		}

		static EbicsCmdHelper Helper(params string[] vArgs)
		{
			// AppArgs gets a full argument vector, so the first entry stands for the program name
			// and the options follow it.
			return new EbicsCmdHelper(new AppArgs(new[] { "EbicsAdmin.exe" }.Concat(vArgs).ToArray()), null);
		}

		static T Find<T>(Control aParent) where T : Control
		{
			foreach (Control c in aParent.Controls)
			{
				// The search is depth first: a direct child of type T is taken, otherwise that
				// child's own children are searched before the next sibling. The first match is
				// returned, or null when there is none.
				T t = c as T ?? Find<T>(c);
				if (t != null) return t;
			}
			return null;
		}

		[Fact]
		public void AdminWindowListsTheContactFolderGivenOnTheCommandLine()
		{
			using (EbicsAdminForm aForm = new EbicsAdminForm(Helper("-contactfolder", Contacts).GetContactFolder(), true))
			{
				aForm.Show();
				ListBox aList = Find<ListBox>(aForm);
				ListView aDetails = Find<ListView>(aForm);
				// The list is expected to show the folder's contacts in name order. The first row
				// of the details view shows the selected contact and follows the list's selection.
				Assert.Equal(new[] { "Alice", "Bob" }, aList.Items.Cast<EbicsContact>().Select(c => c.ContactName));
				Assert.Equal("Alice", aDetails.Items[0].SubItems[1].Text);
				aList.SelectedIndex = 1;
				Assert.Equal("Bob", aDetails.Items[0].SubItems[1].Text);
				aForm.Close();
			}
		}

		[Fact]
		public void ContactFolderComesFromOptionThenContactFolderThenSpoolerThenDefault()
		{
			// The steps below remove one source at a time. The option beats both configured paths.
			// A configured contact folder beats the spooler. An empty contact path with spooler
			// settings gives a spooler contact folder. With neither path set, the library default
			// is used.
			EbicsConfig.ContactFolderPath = "/configured/contacts";
			EbicsConfig.SpoolerFolderPath = "/configured/spooler";
			Assert.Equal(Contacts, Helper("-contactfolder", Contacts).GetContactFolder().FolderPath);

			IEbicsContactFolder aFolder = Helper().GetContactFolder();
			Assert.IsNotType<EbicsFileSpoolerContactFolder>(aFolder);
			Assert.Equal("/configured/contacts", aFolder.FolderPath);

			// An empty string counts as unset here, just like null, so the spooler path is used
			// next.
			EbicsConfig.ContactFolderPath = "";
			EbicsConfig.SpoolerUserName = "spool";
			EbicsConfig.SpoolerPassword = "secret";
			EbicsFileSpoolerContactFolder aSpooler = Assert.IsType<EbicsFileSpoolerContactFolder>(Helper().GetContactFolder());
			// The spooler contact folder lies in a "Contacts" subfolder of the spooler folder and
			// carries the configured user name.
			Assert.Equal(Path.Combine("/configured/spooler", "Contacts"), aSpooler.FolderPath);
			Assert.Equal("spool", aSpooler.SpoolerFolder.Credentials.UserName);

			EbicsConfig.SpoolerFolderPath = null;
			aFolder = Helper().GetContactFolder();
			Assert.IsNotType<EbicsFileSpoolerContactFolder>(aFolder);
			Assert.Equal(EbicsContactFolder.Default.FolderPath, aFolder.FolderPath);
		}

		[Fact]
		public void SpoolerCredentialsAndFolderPreferTheCommandLine()
		{
			EbicsConfig.SpoolerUserName = "spool";
			EbicsConfig.SpoolerPassword = "secret";
			// Giving -password is expected to take both values from the command line, with the
			// user name falling back to "root". Giving only -username leaves the configured pair
			// in use.
			EbicsFileSpoolerCredentials aOwn = Helper("-password", "pw").GetSpoolerCredentials();
			Assert.Equal(new[] { "root", "pw" }, new[] { aOwn.UserName, aOwn.Password });
			Assert.Equal("spool", Helper("-username", "other").GetSpoolerCredentials().UserName);

			// The argument is a credentials object, null in the first two calls; with no option
			// and no configured path, no folder is returned.
			Assert.Null(Helper().GetSpoolerFolder(null));
			EbicsConfig.SpoolerFolderPath = "/configured/spooler";
			Assert.Equal("/configured/spooler", Helper().GetSpoolerFolder(null).FolderPath);
			Assert.Equal("/given", Helper("-spoolerfolder", "/given").GetSpoolerFolder(aOwn).FolderPath);
		}

		[Fact]
		public void GetContactByFileGuidOrName()
		{
			// For a single contact, -contactfile beats -contactname, and -contactguid beats
			// -contactname.
			Assert.Equal("Bob", Helper("-contactfile", Path.Combine(Contacts, "Bob.xml"), "-contactname", "Alice").GetContact().ContactName);
			Assert.Equal("Alice", Helper("-contactfolder", Contacts, "-contactguid", AliceGuid, "-contactname", "Bob").GetContact().ContactName);
			Assert.Equal("Bob", Helper("-contactfolder", Contacts, "-contactname", "Bob").GetContact().ContactName);

			// A folder with no contact option gives no contact, and this is not treated as an
			// error.
			EbicsCmdHelper aNone = Helper("-contactfolder", Contacts);
			Assert.Null(aNone.GetContact());
			Assert.Equal(EbicsCmdHelper.RC_SUCCESS, aNone.ReturnCode);
		}

		/// <summary>
		/// Each case names a missing contact through one option; only a GUID that does not parse
		/// counts as invalid arguments rather than not found.
		/// </summary>
		[Theory]
		[InlineData(EbicsCmdHelper.RC_CONTACTNOTFOUND, "-contactfile", "contacts/Nobody.xml")]
		[InlineData(EbicsCmdHelper.RC_CONTACTNOTFOUND, "-contactguid", "aaaaaaaa-2222-3333-4444-555555555555")]
		[InlineData(EbicsCmdHelper.RC_CONTACTNOTFOUND, "-contactname", "Nobody")]
		[InlineData(EbicsCmdHelper.RC_INVALIDARGS, "-contactguid", "not-a-guid")]
		public void GetContactErrorsSetTheReturnCode(int nReturnCode, string sOption, string sValue)
		{
			EbicsCmdHelper aHelper = Helper("-contactfolder", Contacts, sOption, sValue);
			Assert.Null(aHelper.GetContact());
			Assert.Equal(nReturnCode, aHelper.ReturnCode);
		}

		[Fact]
		public void SecurityMediumLogin()
		{
			// Alice's contact is expected to name a security medium that exists, while Bob's names
			// one that does not.
			EbicsContact aAlice = EbicsContact.Load(Path.Combine(Contacts, "Alice.xml"));
			EbicsCmdHelper aHelper = Helper("-contactpassword", "alice-pw");
			IEbicsSecurityMedium aMedium = aHelper.AuthenticateContact(aAlice);
			Assert.NotNull(aMedium);
			aMedium.Release();
			Assert.Equal(EbicsCmdHelper.RC_SUCCESS, aHelper.ReturnCode);

			// A wrong password gives null but leaves ReturnCode at success, unlike a missing
			// password, which sets RC_PASSWORDREQUIRED.
			aHelper = Helper("-contactpassword", "wrong");
			Assert.Null(aHelper.AuthenticateContact(aAlice));
			Assert.Equal(EbicsCmdHelper.RC_SUCCESS, aHelper.ReturnCode);

			aHelper = Helper();
			Assert.Null(aHelper.AuthenticateContact(aAlice));
			Assert.Equal(EbicsCmdHelper.RC_PASSWORDREQUIRED, aHelper.ReturnCode);

			aHelper = Helper("-contactpassword", "any");
			Assert.Null(aHelper.AuthenticateContact(EbicsContact.Load(Path.Combine(Contacts, "Bob.xml"))));
			Assert.Equal(EbicsCmdHelper.RC_SECURITYMEDIUMNOTFOUND, aHelper.ReturnCode);
		}
	}
}

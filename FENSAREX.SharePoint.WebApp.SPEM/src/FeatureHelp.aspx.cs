/*
 * Builds a help page that links each known feature to its own page and to the landing page of its
 * category. On a first request, BasePageLoad calls LoadCategories. LoadCategories walks every head
 * category and every feature in it, stages the feature's title and url and the category's title
 * and image url in a DataTable row, then compares the title against a fixed list of feature names.
 * A match copies values into one or more six-control groups declared as fields: the feature url
 * goes into two anchors and the title into a label, a link built from the category ID goes into a
 * third anchor, and the category title goes into a second label. Titles not in the list change
 * nothing, so those controls keep what the markup gave them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections.ObjectModel;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Configuration;
using DevExpress.Web;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// FeatureBasePage is the base this page overrides BasePageLoad and FeatureKey from, and it is
    /// also the base that exposes the CurrentAppManager and ClearSessionState members that
    /// BasePageLoad and LoadCategories call, so changes to those base members reach this page
    /// directly.
    /// </summary>
    public class FeatureHelp : FeatureBasePage
    {
        /// <summary>
        /// ASP.NET binds each protected control field in this class to the markup control whose ID
        /// matches the field name. If a field or an ID is renamed on one side only, that field
        /// stays null, and the first HRef or Text assignment to it in LoadCategories throws a
        /// NullReferenceException for the whole load.
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSPEM;
        /// <summary>
        /// Controls come in six-field groups, one per help entry: an O anchor, an old-text label,
        /// an N anchor, a new-text label, an NF anchor and an NFa label. For a matching feature,
        /// LoadCategories writes the feature url into both the N and O anchors and the feature
        /// title into the new-text label. It writes a category link into the NF anchor and the
        /// category title into the NFa label.
        /// </summary>
        protected HtmlAnchor AddUserO;
        protected Label AddUserOldtext;
        protected HtmlAnchor AddusersN;
        protected Label AdduserstextNew;
        protected HtmlAnchor AddUsersNF;
        protected Label AddUsersNFa;
        protected HtmlAnchor AconfigO;
        protected Label AconfigtextOld;
        protected HtmlAnchor AconfigN;
        protected Label AconfigtextNew;
        protected HtmlAnchor AconfigNF;
        protected Label AconfigNFa;
        protected HtmlAnchor ErrorO;
        protected Label ErrortextOld;
        protected HtmlAnchor ErrorN;
        protected Label ErrortextNew;
        protected HtmlAnchor ErrorNF;
        protected Label ErrorNFa;
        protected HtmlAnchor dbO;
        protected Label dbtextOld;
        protected HtmlAnchor dbN;
        protected Label dbtextNew;
        protected HtmlAnchor dbNF;
        protected Label dbNFa;
        protected HtmlAnchor EnvO;
        protected Label EnvtextOld;
        protected HtmlAnchor EnvN;
        protected Label EnvtextNew;
        protected HtmlAnchor EnvNF;
        protected Label EnvNFa;
        protected HtmlAnchor FeaO;
        protected Label FeatextOld;
        protected HtmlAnchor FeaN;
        protected Label FeatextNew;
        protected HtmlAnchor FeaNF;
        protected Label FeaNFa;
        protected HtmlAnchor GenO;
        protected Label GentextOld;
        protected HtmlAnchor GenN;
        protected Label GentextNew;
        protected HtmlAnchor GenNF;
        protected Label GenNFa;
        protected HtmlAnchor ManLO;
        protected Label ManLtextOld;
        protected HtmlAnchor ManLN;
        protected Label ManLtextNew;
        protected HtmlAnchor ManLNF;
        protected Label ManLNFa;
        protected HtmlAnchor ManUO;
        protected Label ManUtextOld;
        protected HtmlAnchor ManUN;
        protected Label ManUtextNew;
        protected HtmlAnchor ManUNF;
        protected Label ManUNFa;
        protected HtmlAnchor ManSO;
        protected Label ManSOld;
        protected HtmlAnchor ManSN;
        protected Label ManStextNew;
        protected HtmlAnchor ManSNF;
        protected Label ManSNFa;
        protected HtmlAnchor LookO;
        protected Label LooktextOld;
        protected HtmlAnchor LookN;
        protected Label LooktextNew;
        protected HtmlAnchor LookNF;
        protected Label LookNFa;
        protected HtmlAnchor MyfO;
        protected Label MyftextOld;
        protected HtmlAnchor MyfN;
        protected Label MyftextNew;
        protected HtmlAnchor MyfNF;
        protected Label MyfNFa;
        protected HtmlAnchor MypO;
        protected Label MyptextOld;
        protected HtmlAnchor MypN;
        protected Label MyptextNew;
        protected HtmlAnchor MypNF;
        protected Label MypNFa;
        protected HtmlAnchor MysO;
        protected Label MystextOld;
        protected HtmlAnchor MysN;
        protected Label MystextNew;
        protected HtmlAnchor MysNF;
        protected Label MysNFa;
        /// <summary>
        /// Groups from here to the next panel are filled by titles such as Synchronize User
        /// Properties, Grant Permissions, Copy Permissions and User Search. Several of those titles
        /// also fill a second group declared lower down; User Access Report, for example, fills
        /// both Uar and aa.
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelAccountManagement;
        protected HtmlAnchor ApsO;
        protected Label ApstextOld;
        protected HtmlAnchor ApsN;
        protected Label ApstextNew;
        protected HtmlAnchor ApsNF;
        protected Label ApsNFa;
        protected HtmlAnchor AdO;
        protected Label AdtextOld;
        protected HtmlAnchor AdN;
        protected Label AdtextNew;
        protected HtmlAnchor AdNF;
        protected Label AdNFa;
        protected HtmlAnchor CasO;
        protected Label CastextOld;
        /// <summary>
        /// Casn, with a lowercase n, is the anchor that the Copy Permissions block fills with the
        /// feature url next to CasO, so the markup ID has to use this exact spelling.
        /// </summary>
        protected HtmlAnchor Casn;
        protected Label CastextNew;
        protected HtmlAnchor CasNF;
        protected Label CasNFa;
        protected HtmlAnchor DacO;
        protected Label DactextOld;
        protected HtmlAnchor DacN;
        protected Label DactextNew;
        protected HtmlAnchor DacNF;
        protected Label DacNFa;
        protected HtmlAnchor RacO;
        protected Label RactextOld;
        protected HtmlAnchor RacN;
        protected Label RactextNew;
        protected HtmlAnchor RacNF;
        protected Label RacNFa;
        protected HtmlAnchor UarO;
        protected Label UartextOld;
        protected HtmlAnchor UarN;
        protected Label UartextNew;
        protected HtmlAnchor UarNF;
        protected Label UarNFa;
        protected HtmlAnchor AsaO;
        protected Label AsatextOld;
        /// <summary>
        /// Asan is likewise the url anchor of the Asa group, set together with AsaO by the User
        /// Permissions Analyzer block.
        /// </summary>
        protected HtmlAnchor Asan;
        protected Label AsatextNew;
        protected HtmlAnchor AsaNF;
        protected Label AsaNFa;
        protected HtmlAnchor ArO;
        protected Label ArtextOld;
        protected HtmlAnchor ArN;
        protected Label ArtextNew;
        protected HtmlAnchor ArNF;
        protected Label ArNFa;
        protected HtmlAnchor PlarO;
        protected Label PlartextOld;
        protected HtmlAnchor PlarN;
        protected Label PlartextNew;
        protected HtmlAnchor PlarNF;
        protected Label PlarNFa;
        protected HtmlAnchor SgsO;
        protected Label SgstextOld;
        protected HtmlAnchor SgsN;
        protected Label SgstextNew;
        protected HtmlAnchor SgsNF;
        protected Label SgsNFa;
        protected HtmlAnchor ScarO;
        protected Label ScartextOld;
        protected HtmlAnchor ScarN;
        protected Label ScartextNew;
        protected HtmlAnchor ScarNF;
        protected Label ScarNFa;
        protected HtmlAnchor UsO;
        protected Label UstextOld;
        protected HtmlAnchor UsN;
        protected Label UstextNew;
        protected HtmlAnchor UsNF;
        protected Label UsNFa;
        /// <summary>
        /// Groups up to the permissions panel are filled by item, list, site and search titles.
        /// Isr, Lsr and Ssr all take their values from the single Manage Unique Permissions
        /// feature.
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSiteListsItems;
        protected HtmlAnchor IprO;
        protected Label IprtextOld;
        protected HtmlAnchor IprN;
        protected Label IprtextNew;
        protected HtmlAnchor IprNF;
        protected Label IprNFa;
        protected HtmlAnchor IsrO;
        protected Label IsrtextOld;
        protected HtmlAnchor IsrN;
        protected Label IsrtextNew;
        protected HtmlAnchor IsrNF;
        protected Label IsrNFa;
        protected HtmlAnchor CplO;
        protected Label CpltextOld;
        protected HtmlAnchor CplN;
        protected Label CpltextNew;
        protected HtmlAnchor CplNF;
        protected Label CplNFa;
        protected HtmlAnchor LsrO;
        protected Label LsrtextOld;
        protected HtmlAnchor LsrN;
        protected Label LsrtextNew;
        protected HtmlAnchor LsrNF;
        protected Label LsrNFa;
        protected HtmlAnchor CspO;
        protected Label CsptextOld;
        protected HtmlAnchor CspN;
        protected Label CsptextNew;
        protected HtmlAnchor CspNF;
        protected Label CspNFa;
        protected HtmlAnchor SsrO;
        protected Label SsrtextOld;
        protected HtmlAnchor SsrN;
        protected Label SsrtextNew;
        protected HtmlAnchor SsrNF;
        protected Label SsrNFa;
        protected HtmlAnchor DcO;
        protected Label DctextOld;
        protected HtmlAnchor DcN;
        protected Label DctextNew;
        protected HtmlAnchor DcNF;
        protected Label DcNFa;
        protected HtmlAnchor LsO;
        protected Label LstextOld;
        protected HtmlAnchor LsN;
        protected Label LstextNew;
        protected HtmlAnchor LsNF;
        protected Label LsNFa;
        protected HtmlAnchor PArO;
        protected Label PArtextOld;
        protected HtmlAnchor PArN;
        protected Label PArtextNew;
        protected HtmlAnchor PArNF;
        protected Label PArNFa;
        protected HtmlAnchor MsO;
        protected Label MstextOld;
        protected HtmlAnchor MsN;
        /// <summary>
        /// Mstextnew, with a lowercase n, is the title label that the Manage Sites block writes
        /// into, so its markup ID must match this casing.
        /// </summary>
        protected Label Mstextnew;
        protected HtmlAnchor MsNF;
        protected Label MsNFa;
        protected HtmlAnchor srO;
        protected Label srtextOld;
        protected HtmlAnchor srN;
        protected Label srtextNew;
        protected HtmlAnchor srNF;
        protected Label srNFa;
        protected HtmlAnchor SerchO;
        protected Label Serchtextold;
        protected HtmlAnchor SerchN;
        protected Label SerchtextNew;
        protected HtmlAnchor SerchNF;
        protected Label SerchNFa;
        protected HtmlAnchor UrO;
        protected Label Urtextold;
        protected HtmlAnchor UrN;
        protected Label UrtextNew;
        protected HtmlAnchor UrNF;
        protected Label UrNFa;
        /// <summary>
        /// These groups hold permission-level and snapshot entries. Plar above and acer here are
        /// both set from a feature titled Permission Levels Access Report, through two separate
        /// checks in LoadCategories.
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelPermissions;
        protected HtmlAnchor PlrO;
        protected Label PlrtextOld;
        protected HtmlAnchor PlrN;
        protected Label PlrtextNew;
        protected HtmlAnchor PlrNF;
        protected Label PlrNFa;
        protected HtmlAnchor PLO;
        protected Label PLtextOld;
        protected HtmlAnchor PLN;
        protected Label PLtextNew;
        protected HtmlAnchor PLNF;
        protected Label PLNFa;
        protected HtmlAnchor acerO;
        protected Label acertextOld;
        protected HtmlAnchor acerN;
        protected Label acertextNew;
        protected HtmlAnchor acerNF;
        protected Label acerNFa;
        protected HtmlAnchor PlsO;
        protected Label PlstextOld;
        protected HtmlAnchor PlsN;
        protected Label PlstextNew;
        protected HtmlAnchor PlsNF;
        protected Label PlsNFa;
        protected HtmlAnchor ScpO;
        protected Label ScptextOld;
        /// <summary>
        /// ScN belongs to the Scp group: the Snapshot and Revert Permissions block writes the
        /// feature url into both ScN and ScpO.
        /// </summary>
        protected HtmlAnchor ScN;
        protected Label ScptextNew;
        protected HtmlAnchor ScpNF;
        protected Label ScpNFa;
        protected HtmlAnchor SsO;
        protected Label SstextOld;
        protected HtmlAnchor SsN;
        protected Label SstextNew;
        protected HtmlAnchor SsNF;
        protected Label SsNFa;
        protected HtmlAnchor scrO;
        protected Label scrtextOld;
        protected HtmlAnchor scrN;
        protected Label scrtextNew;
        protected HtmlAnchor scrNF;
        protected Label scrNFa;
        protected HtmlAnchor UPRO;
        protected Label UPRtextOld;
        protected HtmlAnchor UPRN;
        protected Label UPRtextNew;
        protected HtmlAnchor UPRNF;
        protected Label UPRNFa;
        /// <summary>
        /// Each group under this panel mirrors a group declared above, because its title is matched
        /// by a block that also fills the earlier group, such as Dsr with Dc for Documents Search
        /// and Ls1 with Pls for Permission Level Search.
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelAdministrativeSearch;
        protected HtmlAnchor DsrO;
        protected Label DsrtextOld;
        protected HtmlAnchor DsrN;
        protected Label DsrtextNew;
        protected HtmlAnchor DsrNF;
        protected Label DsrNFa;
        protected HtmlAnchor lsaO;
        protected Label lsatextOld;
        protected HtmlAnchor lsaN;
        protected Label lsatextNew;
        protected HtmlAnchor lsaNF;
        protected Label lsaNFa;
        protected HtmlAnchor Ls1O;
        protected Label Ls1textOld;
        protected HtmlAnchor Ls1N;
        protected Label Ls1textNew;
        protected HtmlAnchor Ls1NF;
        protected Label Ls1NFa;
        protected HtmlAnchor sg1O;
        protected Label sg1textOld;
        protected HtmlAnchor sg1N;
        protected Label sg1textNew;
        protected HtmlAnchor sg1NF;
        protected Label sg1NFa;
        protected HtmlAnchor Ses1O;
        protected Label Ses1textOld;
        protected HtmlAnchor Ses1N;
        protected Label Ses1textNew;
        protected HtmlAnchor Ses1NF;
        protected Label Ses1NFa;
        protected HtmlAnchor uSc1O;
        protected Label uSc1textOld;
        protected HtmlAnchor uSc1N;
        protected Label uSc1textNew;
        protected HtmlAnchor uSc1NF;
        protected Label uSc1NFa;
        /// <summary>
        /// Most groups under this panel mirror an earlier group, such as ar1 with Ar for User
        /// Activity Report and Admin with scr for Site Collection Administrators Report. The
        /// exceptions are frm and sr1, each filled only by its own title, Farm Reports or Storage
        /// Reports.
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelReporting;
        protected HtmlAnchor aaO;
        protected Label aatextOld;
        protected HtmlAnchor aaN;
        protected Label aatextNew;
        protected HtmlAnchor aaNF;
        protected Label aaNFa;
        protected HtmlAnchor ar1O;
        protected Label ar1textOld;
        protected HtmlAnchor ar1N;
        protected Label ar1textNew;
        protected HtmlAnchor ar1NF;
        protected Label ar1NFa;
        protected HtmlAnchor frmO;
        protected Label frmtextOld;
        protected HtmlAnchor frmN;
        protected Label frmtextNew;
        protected HtmlAnchor frmNF;
        protected Label frmNFa;
        protected HtmlAnchor ppl1O;
        protected Label ppl1textOld;
        protected HtmlAnchor ppl1N;
        protected Label ppl1textNew;
        protected HtmlAnchor ppl1NF;
        protected Label ppl1NFa;
        protected HtmlAnchor sar1O;
        protected Label sar1textOld;
        protected HtmlAnchor sar1N;
        protected Label sar1textNew;
        protected HtmlAnchor sar1NF;
        protected Label sar1NFa;
        protected HtmlAnchor AdminO;
        protected Label AdmintextOld;
        protected HtmlAnchor AdminN;
        protected Label AdmintextNew;
        protected HtmlAnchor AdminNF;
        protected Label AdminNFa;
        protected HtmlAnchor sreO;
        protected Label sretextOld;
        protected HtmlAnchor sreN;
        protected Label sretextNew;
        protected HtmlAnchor sreNF;
        protected Label sreNFa;
        protected HtmlAnchor sr1O;
        protected Label sr1textOld;
        protected HtmlAnchor sr1N;
        protected Label sr1textNew;
        protected HtmlAnchor sr1NF;
        protected Label sr1NFa;
        protected HtmlAnchor Ure1O;
        protected Label Ure1textOld;
        protected HtmlAnchor Ure1N;
        protected Label Ure1textNew;
        protected HtmlAnchor Ure1NF;
        protected Label Ure1NFa;

        DataTable dt = new DataTable();

        #region public overridden properties
        /// <summary>
        /// Overrides FeatureBasePage.FeatureKey with a constant, so the value does not depend on
        /// the request, the session or the categories that get loaded.
        /// </summary>
        public override string FeatureKey
        {
            get
            {
                return "FeatureMapping";
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// ClearSessionState runs on every request, postbacks included, and before LoadCategories.
        /// Any session values it removes are therefore already gone when categories and features
        /// are read.
        /// </summary>
        public override void BasePageLoad()
        {
            // cleaning all session variables
            ClearSessionState();

            // load data on first time
            if (IsPostBack == false)
            {
                // Groups are filled only on the first request. That relies on the anchors and
                // labels carrying their HRef and Text across postbacks in view state; with view
                // state turned off for these controls, a postback would show the markup's values
                // instead.
                LoadCategories();
            }
        }
         

        /// <summary>
        /// Visits each head category and each feature inside it, writing matching features into the
        /// page's control groups. Controls are written as soon as a match is found. When the same
        /// title is seen more than once, for instance in two categories, the values from the last
        /// one enumerated are the ones rendered. Groups whose title is never found keep their
        /// markup values.
        /// </summary>
        private void LoadCategories()
        {
          

            // AppManager is assigned before HeadCategories or GetCategoryFeatures is read. Any use
            // of it inside those members therefore sees this page's CurrentAppManager rather than
            // a value left from elsewhere.
            Categories.AppManager = CurrentAppManager;

            // Only categories returned by HeadCategories are visited, so a feature listed under no
            // head category fills none of the groups. If HeadCategories yields nothing, no control
            // on the page is changed.
            foreach (Category cat in Categories.HeadCategories)
            {
                // A new table is made per category and holds one row per feature of that category.
                // The rows act as the record that the title checks below read back through their
                // column names.
                DataTable newdataTable = new DataTable();
                DataRow newdataRow = newdataTable.NewRow();

                // The column names double as the keys used in every check and assignment below. A
                // misspelled key there compiles but throws an ArgumentException at run time, and
                // NewSectionURl must keep its exact mixed casing.
                newdataTable.Columns.Add("New Feature Name", typeof(string));
               
                newdataTable.Columns.Add("url", typeof(string));
                newdataTable.Columns.Add("NewSectionURl", typeof(string));
                newdataTable.Columns.Add("New Section Name", typeof(string));
                // ToList copies the features returned for cat.ID, with true as the second
                // argument, into a new list before iterating. The loop therefore runs over a fixed
                // snapshot of that category's features.
                foreach (Feature feature in Categories.GetCategoryFeatures(cat.ID, true).ToList())
                {
                   
                    // Each feature gets its own row, created after all four columns exist, so
                    // every indexer below finds its column.
                    newdataRow = newdataTable.NewRow();
                  

                    // Title is read through ToString, so a feature whose Title is null throws a
                    // NullReferenceException here and stops the whole load, leaving later groups
                    // unfilled.
                    newdataRow["New Feature Name"] = feature.Title.ToString();
                   // The category title becomes the section name that every matching block copies
                   // into its NFa label.
                   newdataRow["New Section Name"] = cat.Title;
                   newdataRow["NewSectionURl"] = cat.ImageUrl;
                   // The feature url goes into the url column, which is the source for both the N
                   // and the O anchor of each matching group.
                   newdataRow["url"] = feature.Url ;
                    // The row is added to this category's table before the checks run. Every check
                    // and assignment reads its values back from this row, not from feature or cat.
                    newdataTable.Rows.Add(newdataRow);

                    // Each check is a separate if with an exact, case-sensitive comparison, so add
                    // users, or Add Users with a trailing space, matches nothing. Example: feature
                    // Add Users with url U, in a category with ID 4 and title T, sets
                    // AddusersN.HRef and AddUserO.HRef to U and AdduserstextNew.Text to Add Users.
                    // It sets AddUsersNF.HRef to the category link ending in category=4, and
                    // AddUsersNFa.Text to T.
                    if (newdataRow["New Feature Name"].ToString() == "Add Users")
                    {
                        AddusersN.HRef = newdataRow["url"].ToString();
                        AdduserstextNew.Text = newdataRow["New Feature Name"].ToString();
                        AddUserO.HRef = newdataRow["url"].ToString();
                        // The category link appends cat.ID to a fixed server-relative path without
                        // any encoding. An ID of 4 ends the link in category=4, so this anchor
                        // leads to the category page rather than to the feature.
                        AddUsersNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        AddUsersNFa.Text = newdataRow["New Section Name"].ToString();     
                    }

                    // Advanced Configuration for Active Directory fills the Aconfig group. The
                    // comparison needs the full title exactly as the feature's Title returns it.
                    if (newdataRow["New Feature Name"].ToString() == "Advanced Configuration for Active Directory")
                    {
                        AconfigN.HRef = newdataRow["url"].ToString();
                        AconfigtextNew.Text = newdataRow["New Feature Name"].ToString();
                        AconfigO.HRef = newdataRow["url"].ToString();
                        AconfigNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        AconfigNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Error Log fills the Error group. No else links the checks, so each title is
                    // compared against every name below even after it has already matched.
                    if (newdataRow["New Feature Name"].ToString() == "Error Log")
                    {
                        ErrorN.HRef = newdataRow["url"].ToString();
                        ErrortextNew.Text = newdataRow["New Feature Name"].ToString();
                        ErrorO.HRef = newdataRow["url"].ToString();
                        ErrorNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ErrorNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Analyze Content Databases fills the db group, whose controls use a lowercase
                    // prefix: dbN, dbO, dbNF and dbNFa.
                    if (newdataRow["New Feature Name"].ToString() == "Analyze Content Databases")
                    {
                        dbN.HRef = newdataRow["url"].ToString();
                        dbtextNew.Text = newdataRow["New Feature Name"].ToString();
                        dbO.HRef = newdataRow["url"].ToString();
                        dbNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        dbNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Edit Users fills the ManU group. The group prefix and the feature title
                    // differ, so finding which controls a title drives means searching these
                    // checks rather than the field names.
                    if (newdataRow["New Feature Name"].ToString() == "Edit Users")
                    {
                        ManUN.HRef = newdataRow["url"].ToString();
                        ManUtextNew.Text = newdataRow["New Feature Name"].ToString();
                        ManUO.HRef = newdataRow["url"].ToString();
                        ManUNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ManUNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                     // Environment Information fills the Env group with the url, title and
                     // category of whichever matching feature comes last in the enumeration.
                     if (newdataRow["New Feature Name"].ToString() == "Environment Information")
                    {
                        EnvN.HRef = newdataRow["url"].ToString();
                        EnvtextNew.Text = newdataRow["New Feature Name"].ToString();
                        EnvO.HRef = newdataRow["url"].ToString();
                        EnvNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        EnvNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Feature Audit Log fills the Fea group. Its NF anchor points to whichever
                    // category actually contains this feature, not to a fixed category.
                    if (newdataRow["New Feature Name"].ToString() == "Feature Audit Log")
                    {
                        FeaN.HRef = newdataRow["url"].ToString();
                        FeatextNew.Text = newdataRow["New Feature Name"].ToString();
                        FeaO.HRef = newdataRow["url"].ToString();
                        FeaNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        FeaNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // General Configuration fills the Gen group. As with every block, its NFa
                    // label shows the title of the containing category, which can differ from one
                    // installation's categories to another's.
                    if (newdataRow["New Feature Name"].ToString() == "General Configuration")
                    {
                        GenN.HRef = newdataRow["url"].ToString();
                        GentextNew.Text = newdataRow["New Feature Name"].ToString();
                        GenO.HRef = newdataRow["url"].ToString();
                        GenNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        GenNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Lookup Sites fills the Look group. Its O and N anchors both receive the same
                    // feature url.
                    if (newdataRow["New Feature Name"].ToString() == "Lookup Sites")
                    {
                        LookN.HRef = newdataRow["url"].ToString();
                        LooktextNew.Text = newdataRow["New Feature Name"].ToString();
                        LookO.HRef = newdataRow["url"].ToString();
                        LookNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        LookNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Manage License fills the ManL group. The category link in ManLNF uses the ID
                    // of the category this feature was enumerated under.
                    if (newdataRow["New Feature Name"].ToString() == "Manage License")
                    {
                        ManLN.HRef = newdataRow["url"].ToString();
                        ManLtextNew.Text = newdataRow["New Feature Name"].ToString();
                        ManLO.HRef = newdataRow["url"].ToString();
                        ManLNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ManLNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Manage Schedules fills the ManS group, whose old-text label is named ManSOld
                    // rather than following the textOld pattern of the other groups.
                    if (newdataRow["New Feature Name"].ToString() == "Manage Schedules")
                    {
                        ManSN.HRef = newdataRow["url"].ToString();
                        ManStextNew.Text = newdataRow["New Feature Name"].ToString();
                        ManSO.HRef = newdataRow["url"].ToString();
                        ManSNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ManSNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Manage User Schedules writes into the same ManS controls as Manage
                    // Schedules. When both titles exist, the one processed later determines what
                    // the ManS group shows.
                    if (newdataRow["New Feature Name"].ToString() == "Manage User Schedules")
                    {
                        ManSN.HRef = newdataRow["url"].ToString();
                        ManStextNew.Text = newdataRow["New Feature Name"].ToString();
                        ManSO.HRef = newdataRow["url"].ToString();
                        ManSNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ManSNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // My Features fills the Myf group with the feature url, the title and the link
                    // and title of its category.
                    if (newdataRow["New Feature Name"].ToString() == "My Features")
                    {
                        MyfN.HRef = newdataRow["url"].ToString();
                        MyftextNew.Text = newdataRow["New Feature Name"].ToString();
                        MyfO.HRef = newdataRow["url"].ToString();
                        MyfNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        MyfNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // My Profile fills the Myp group. If no feature carries this exact title, the
                    // Myp controls keep their markup values.
                    if (newdataRow["New Feature Name"].ToString() == "My Profile")
                    {
                        MypN.HRef = newdataRow["url"].ToString();
                        MyptextNew.Text = newdataRow["New Feature Name"].ToString();
                        MypO.HRef = newdataRow["url"].ToString();
                        MypNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        MypNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                  // My Schedules fills the Mys group; it is a separate title from Manage Schedules
                  // and Manage User Schedules and touches none of the ManS controls.
                  if (newdataRow["New Feature Name"].ToString() == "My Schedules")
                    {
                        MysN.HRef = newdataRow["url"].ToString();
                        MystextNew.Text = newdataRow["New Feature Name"].ToString();
                        MysO.HRef = newdataRow["url"].ToString();
                        MysNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        MysNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Synchronize User Properties fills the Aps group, the first of the groups
                    // declared after the account management panel.
                    if (newdataRow["New Feature Name"].ToString() == "Synchronize User Properties")
                    {
                        ApsN.HRef = newdataRow["url"].ToString();
                        ApstextNew.Text = newdataRow["New Feature Name"].ToString();
                        ApsO.HRef = newdataRow["url"].ToString();
                        ApsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ApsNFa.Text = newdataRow["New Section Name"].ToString();
                    }

                    // Grant Permissions fills the Ad group; the url goes into AdN and AdO, and the
                    // category link goes into AdNF.
                    if (newdataRow["New Feature Name"].ToString() == "Grant Permissions")
                    {
                        AdN.HRef = newdataRow["url"].ToString();
                        AdtextNew.Text = newdataRow["New Feature Name"].ToString();
                        AdO.HRef = newdataRow["url"].ToString();
                        AdNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        AdNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // Copy Permissions fills the Cas group, writing the url into Casn and CasO.
                 if (newdataRow["New Feature Name"].ToString() == "Copy Permissions")
                    {
                        Casn.HRef = newdataRow["url"].ToString();
                        CastextNew.Text = newdataRow["New Feature Name"].ToString();
                        CasO.HRef = newdataRow["url"].ToString();
                        CasNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        CasNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // Clean Dead Accounts fills the Dac group with values from the same staged row.
                 if (newdataRow["New Feature Name"].ToString() == "Clean Dead Accounts")
                    {
                        DacN.HRef = newdataRow["url"].ToString();
                        DactextNew.Text = newdataRow["New Feature Name"].ToString();
                        DacO.HRef = newdataRow["url"].ToString();
                        DacNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        DacNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // Revoke Permissions fills the Rac group. It is a different title from Revoke
                 // Permission Levels, which fills Plr further down.
                 if (newdataRow["New Feature Name"].ToString() == "Revoke Permissions")
                    {
                        RacN.HRef = newdataRow["url"].ToString();
                        RactextNew.Text = newdataRow["New Feature Name"].ToString();
                        RacO.HRef = newdataRow["url"].ToString();
                        RacNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        RacNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // User Access Report fills two groups from the same row: first Uar, then aa.
                 if (newdataRow["New Feature Name"].ToString() == "User Access Report")
                    {
                        UarN.HRef = newdataRow["url"].ToString();
                        UartextNew.Text = newdataRow["New Feature Name"].ToString();
                        UarO.HRef = newdataRow["url"].ToString();
                        UarNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        UarNFa.Text = newdataRow["New Section Name"].ToString();


                        // The aa group receives exactly the same five values as Uar, so both
                        // groups always show the same link, title and category after a match.
                        aaN.HRef = newdataRow["url"].ToString();
                        aatextNew.Text = newdataRow["New Feature Name"].ToString();
                        aaO.HRef = newdataRow["url"].ToString();
                        aaNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        aaNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // User Permissions Analyzer fills the Asa group, with Asan as its N anchor.
                 if (newdataRow["New Feature Name"].ToString() == "User Permissions Analyzer")
                    {
                        Asan.HRef = newdataRow["url"].ToString();
                        AsatextNew.Text = newdataRow["New Feature Name"].ToString();
                        AsaO.HRef = newdataRow["url"].ToString();
                        AsaNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        AsaNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // User Activity Report fills two groups, first Ar and then ar1, with identical
                 // values.
                 if (newdataRow["New Feature Name"].ToString() == "User Activity Report")
                    {
                        ArN.HRef = newdataRow["url"].ToString();
                        ArtextNew.Text = newdataRow["New Feature Name"].ToString();
                        ArO.HRef = newdataRow["url"].ToString();
                        ArNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ArNFa.Text = newdataRow["New Section Name"].ToString();

                        // The ar1 group gets the same url, title, category link and category title
                        // that were just written to Ar.
                        ar1N.HRef = newdataRow["url"].ToString();
                        ar1textNew.Text = newdataRow["New Feature Name"].ToString();
                        ar1O.HRef = newdataRow["url"].ToString();
                        ar1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ar1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // Permission Levels Access Report fills Plar and ppl1 here. A separate check for
                 // the same title further down also fills acer, so one such feature sets three
                 // groups.
                 if (newdataRow["New Feature Name"].ToString() == "Permission Levels Access Report")
                    {
                        PlarN.HRef = newdataRow["url"].ToString();
                        PlartextNew.Text = newdataRow["New Feature Name"].ToString();
                        PlarO.HRef = newdataRow["url"].ToString();
                        PlarNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        PlarNFa.Text = newdataRow["New Section Name"].ToString();

                        // The ppl1 group mirrors Plar with the same five values taken from the
                        // row.
                        ppl1N.HRef = newdataRow["url"].ToString();
                        ppl1textNew.Text = newdataRow["New Feature Name"].ToString();
                        ppl1O.HRef = newdataRow["url"].ToString();
                        ppl1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ppl1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 // Farm Reports fills only the frm group; no other block writes to these controls.
                 if (newdataRow["New Feature Name"].ToString() == "Farm Reports")
                    {
                        frmN.HRef = newdataRow["url"].ToString();
                        frmtextNew.Text = newdataRow["New Feature Name"].ToString();
                        frmO.HRef = newdataRow["url"].ToString();
                        frmNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        frmNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // SharePoint Group Search fills two groups, first Sgs and then sg1.
                    if (newdataRow["New Feature Name"].ToString() == "SharePoint Group Search")
                    {
                        SgsN.HRef = newdataRow["url"].ToString();
                        SgstextNew.Text = newdataRow["New Feature Name"].ToString();
                        SgsO.HRef = newdataRow["url"].ToString();
                        SgsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        SgsNFa.Text = newdataRow["New Section Name"].ToString();

                        // The sg1 group receives the same values as Sgs from the same row.
                        sg1N.HRef = newdataRow["url"].ToString();
                        sg1textNew.Text = newdataRow["New Feature Name"].ToString();
                        sg1O.HRef = newdataRow["url"].ToString();
                        sg1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        sg1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Site Collection Administrators Report fills Scar here. A second, independent
                    // check for the same title later fills the scr and Admin groups too.
                    if (newdataRow["New Feature Name"].ToString() == "Site Collection Administrators Report")
                    {
                        ScarN.HRef = newdataRow["url"].ToString();
                        ScartextNew.Text = newdataRow["New Feature Name"].ToString();
                        ScarO.HRef = newdataRow["url"].ToString();
                        ScarNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ScarNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // User Search fills two groups, first Us and then uSc1.
                   if (newdataRow["New Feature Name"].ToString() == "User Search")
                    {
                        UsN.HRef = newdataRow["url"].ToString();
                        UstextNew.Text = newdataRow["New Feature Name"].ToString();
                        UsO.HRef = newdataRow["url"].ToString();
                        UsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        UsNFa.Text = newdataRow["New Section Name"].ToString();

                        // The uSc1 group mirrors Us, so both show the same feature link and
                        // category.
                        uSc1N.HRef = newdataRow["url"].ToString();
                        uSc1textNew.Text = newdataRow["New Feature Name"].ToString();
                        uSc1O.HRef = newdataRow["url"].ToString();
                        uSc1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        uSc1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   
                   // Copy Item Permissions fills the Ipr group; Copy List Permissions and Copy
                   // Site Permissions are distinct titles with their own groups.
                   if (newdataRow["New Feature Name"].ToString() == "Copy Item Permissions")
                    {
                        IprN.HRef = newdataRow["url"].ToString();
                        IprtextNew.Text = newdataRow["New Feature Name"].ToString();
                        IprO.HRef = newdataRow["url"].ToString();
                        IprNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        IprNFa.Text = newdataRow["New Section Name"].ToString();
                        
                    }
                    // Manage Unique Permissions fills Isr, Lsr and Ssr here. A later independent
                    // check for the same title also fills UPR, so one such feature sets four
                    // groups.
                    if (newdataRow["New Feature Name"].ToString() == "Manage Unique Permissions")
                    {
                        IsrN.HRef = newdataRow["url"].ToString();
                        IsrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        IsrO.HRef = newdataRow["url"].ToString();
                        IsrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        IsrNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Lsr group takes the same values as Isr from the same row.
                        LsrN.HRef = newdataRow["url"].ToString();
                        LsrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        LsrO.HRef = newdataRow["url"].ToString();
                        LsrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        LsrNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Ssr group is the third group filled by the same Manage Unique
                        // Permissions match.
                        SsrN.HRef = newdataRow["url"].ToString();
                        SsrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        SsrO.HRef = newdataRow["url"].ToString();
                        SsrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        SsrNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    
                   // Copy List Permissions fills the Cpl group with the url, the title and the
                   // containing category's link and title.
                   if (newdataRow["New Feature Name"].ToString() == "Copy List Permissions")
                    {
                        CplN.HRef = newdataRow["url"].ToString();
                        CpltextNew.Text = newdataRow["New Feature Name"].ToString();
                        CplO.HRef = newdataRow["url"].ToString();
                        CplNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        CplNFa.Text = newdataRow["New Section Name"].ToString();
                        
                    }

                   // Copy Site Permissions fills the Csp group in the same way.
                   if (newdataRow["New Feature Name"].ToString() == "Copy Site Permissions")
                    {
                        CspN.HRef = newdataRow["url"].ToString();
                        CsptextNew.Text = newdataRow["New Feature Name"].ToString();
                        CspO.HRef = newdataRow["url"].ToString();
                        CspNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        CspNFa.Text = newdataRow["New Section Name"].ToString();
                     
                    }
                   // Documents Search fills two groups, first Dc and then Dsr.
                   if (newdataRow["New Feature Name"].ToString() == "Documents Search")
                    {
                        DcN.HRef = newdataRow["url"].ToString();
                        DctextNew.Text = newdataRow["New Feature Name"].ToString();
                        DcO.HRef = newdataRow["url"].ToString();
                        DcNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        DcNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Dsr group mirrors Dc with identical values.
                        DsrN.HRef = newdataRow["url"].ToString();
                        DsrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        DsrO.HRef = newdataRow["url"].ToString();
                        DsrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        DsrNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // List Search fills two groups, first Ls and then lsa.
                   if (newdataRow["New Feature Name"].ToString() == "List Search")
                    {
                        LsN.HRef = newdataRow["url"].ToString();
                        LstextNew.Text = newdataRow["New Feature Name"].ToString();
                        LsO.HRef = newdataRow["url"].ToString();
                        LsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        LsNFa.Text = newdataRow["New Section Name"].ToString();

                        // The lsa group receives the same values as Ls.
                        lsaN.HRef = newdataRow["url"].ToString();
                        lsatextNew.Text = newdataRow["New Feature Name"].ToString();
                        lsaO.HRef = newdataRow["url"].ToString();
                        lsaNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        lsaNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // Permission Audit Reports fills two groups, first PAr and then sar1.
                   if (newdataRow["New Feature Name"].ToString() == "Permission Audit Reports")
                    {
                        PArN.HRef = newdataRow["url"].ToString();
                        PArtextNew.Text = newdataRow["New Feature Name"].ToString();
                        PArO.HRef = newdataRow["url"].ToString();
                        PArNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        PArNFa.Text = newdataRow["New Section Name"].ToString();

                        // The sar1 group mirrors PAr from the same staged row.
                        sar1N.HRef = newdataRow["url"].ToString();
                        sar1textNew.Text = newdataRow["New Feature Name"].ToString();
                        sar1O.HRef = newdataRow["url"].ToString();
                        sar1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        sar1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Manage Sites fills the Ms group, writing the title into Mstextnew.
                    if (newdataRow["New Feature Name"].ToString() == "Manage Sites")
                    {
                          MsN.HRef = newdataRow["url"].ToString();
                        Mstextnew.Text = newdataRow["New Feature Name"].ToString();
                        MsO.HRef = newdataRow["url"].ToString();
                        MsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                         MsNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                    // Site Reports fills two groups, first sr and then sre. It does not touch sr1,
                    // which belongs to Storage Reports.
                    if (newdataRow["New Feature Name"].ToString() == "Site Reports")
                    {
                        srN.HRef = newdataRow["url"].ToString();
                        srtextNew.Text = newdataRow["New Feature Name"].ToString();
                        srO.HRef = newdataRow["url"].ToString();
                        srNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        srNFa.Text = newdataRow["New Section Name"].ToString();

                        // The sre group takes the same values just written to sr.
                        sreN.HRef = newdataRow["url"].ToString();
                        sretextNew.Text = newdataRow["New Feature Name"].ToString();
                        sreO.HRef = newdataRow["url"].ToString();
                        sreNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        sreNFa.Text = newdataRow["New Section Name"].ToString();
                    }

                   // Site Search fills two groups, first Serch and then Ses1.
                   if (newdataRow["New Feature Name"].ToString() == "Site Search")
                    {
                        SerchN.HRef = newdataRow["url"].ToString();
                        SerchtextNew.Text = newdataRow["New Feature Name"].ToString();
                        SerchO.HRef = newdataRow["url"].ToString();
                        SerchNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        SerchNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Ses1 group mirrors Serch with identical values.
                        Ses1N.HRef = newdataRow["url"].ToString();
                        Ses1textNew.Text = newdataRow["New Feature Name"].ToString();
                        Ses1O.HRef = newdataRow["url"].ToString();
                        Ses1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        Ses1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // Usage Reports fills two groups, first Ur and then Ure1.
                   if (newdataRow["New Feature Name"].ToString() == "Usage Reports")
                    {
                        UrN.HRef = newdataRow["url"].ToString();
                        UrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        UrO.HRef = newdataRow["url"].ToString();
                        UrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        UrNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Ure1 group receives the same values as Ur.
                        Ure1N.HRef = newdataRow["url"].ToString();
                        Ure1textNew.Text = newdataRow["New Feature Name"].ToString();
                        Ure1O.HRef = newdataRow["url"].ToString();
                        Ure1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        Ure1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // Storage Reports fills only sr1. The similarly named sr group is filled by
                   // Site Reports.
                   if (newdataRow["New Feature Name"].ToString() == "Storage Reports")
                    {
                        sr1N.HRef = newdataRow["url"].ToString();
                        sr1textNew.Text = newdataRow["New Feature Name"].ToString();
                        sr1O.HRef = newdataRow["url"].ToString();
                        sr1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        sr1NFa.Text = newdataRow["New Section Name"].ToString();
                    }

                   // Revoke Permission Levels fills the Plr group. The comparison is exact, so it
                   // does not match Revoke Permissions.
                   if (newdataRow["New Feature Name"].ToString() == "Revoke Permission Levels")
                    {
                        PlrN.HRef = newdataRow["url"].ToString();
                        PlrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        PlrO.HRef = newdataRow["url"].ToString();
                        PlrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        PlrNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // Copy Permission Levels fills the PL group, whose controls use an uppercase PL
                   // prefix distinct from Plr and Pls.
                   if (newdataRow["New Feature Name"].ToString() == "Copy Permission Levels")
                    {
                        PLN.HRef = newdataRow["url"].ToString();
                        PLtextNew.Text = newdataRow["New Feature Name"].ToString();
                        PLO.HRef = newdataRow["url"].ToString();
                        PLNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        PLNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // This is the second check for Permission Levels Access Report. Because it is
                   // an independent if, the feature that filled Plar and ppl1 above also fills
                   // acer here.
                   if (newdataRow["New Feature Name"].ToString() == "Permission Levels Access Report")
                    {
                        acerN.HRef = newdataRow["url"].ToString();
                        acertextNew.Text = newdataRow["New Feature Name"].ToString();
                        acerO.HRef = newdataRow["url"].ToString();
                        acerNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        acerNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // Permission Level Search, with the singular Level, fills two groups: Pls and
                   // Ls1.
                   if (newdataRow["New Feature Name"].ToString() == "Permission Level Search")
                    {
                        PlsN.HRef = newdataRow["url"].ToString();
                        PlstextNew.Text = newdataRow["New Feature Name"].ToString();
                        PlsO.HRef = newdataRow["url"].ToString();
                        PlsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        PlsNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Ls1 group mirrors Pls with the same five values.
                        Ls1N.HRef = newdataRow["url"].ToString();
                        Ls1textNew.Text = newdataRow["New Feature Name"].ToString();
                        Ls1O.HRef = newdataRow["url"].ToString();
                        Ls1NF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        Ls1NFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // Snapshot and Revert Permissions fills two groups: Scp, through ScN and ScpO,
                   // and Ss.
                   if (newdataRow["New Feature Name"].ToString() == "Snapshot and Revert Permissions")
                    {
                        ScN.HRef = newdataRow["url"].ToString();
                        ScptextNew.Text = newdataRow["New Feature Name"].ToString();
                        ScpO.HRef = newdataRow["url"].ToString();
                        ScpNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        ScpNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Ss group receives the same values as Scp.
                        SsN.HRef = newdataRow["url"].ToString();
                        SstextNew.Text = newdataRow["New Feature Name"].ToString();
                        SsO.HRef = newdataRow["url"].ToString();
                        SsNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        SsNFa.Text = newdataRow["New Section Name"].ToString();
                    }

                   // This is the second check for Site Collection Administrators Report. The
                   // feature that filled Scar above also fills the scr and Admin groups here.
                   if (newdataRow["New Feature Name"].ToString() == "Site Collection Administrators Report")
                    {
                        scrN.HRef = newdataRow["url"].ToString();
                        scrtextNew.Text = newdataRow["New Feature Name"].ToString();
                        scrO.HRef = newdataRow["url"].ToString();
                        scrNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        scrNFa.Text = newdataRow["New Section Name"].ToString();

                        // The Admin group mirrors scr with identical values from the same row.
                        AdminN.HRef = newdataRow["url"].ToString();
                        AdmintextNew.Text = newdataRow["New Feature Name"].ToString();
                        AdminO.HRef = newdataRow["url"].ToString();
                        AdminNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        AdminNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                   // This is the second check for Manage Unique Permissions. The same feature that
                   // filled Isr, Lsr and Ssr also fills UPR here.
                   if (newdataRow["New Feature Name"].ToString() == "Manage Unique Permissions")
                    {
                        UPRN.HRef = newdataRow["url"].ToString();
                        UPRtextNew.Text = newdataRow["New Feature Name"].ToString();
                        UPRO.HRef = newdataRow["url"].ToString();
                        UPRNF.HRef = @"/_layouts/Spem/Default.aspx?category=" + cat.ID;
                        UPRNFa.Text = newdataRow["New Section Name"].ToString();
                    }
                 
                    
    
                }
            }
            

        }

        protected void DynamicGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // The RowType check limits any per-row handling to data rows, so header, footer and
            // pager rows pass through this handler untouched.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }


        public string resourceFile
        {
            get;
            set;
        }

        public string filePath
        {
            get;
            set;
        }
        #endregion
    }
}

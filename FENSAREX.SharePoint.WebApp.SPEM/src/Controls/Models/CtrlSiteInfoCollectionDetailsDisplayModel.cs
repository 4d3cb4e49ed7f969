/*
 * Holds site collection details as plain strings, with no logic of its own. Every value, including
 * counts, dates and sizes, must already be formatted by whoever sets it.
 */
using System;


namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.Models {
    public class CtrlSiteInfoCollectionDetailsDisplayModel {
        public string Url { set; get; }

        public string ReadOnly { set; get; }

        public string AllowRssFeeds { set; get; }

        public string LastContentModifiedDate { set; get; }

        public string LastSecurityModifiedDate { set; get; }

        public string TotalSiteCount { set; get; }


        /// <summary>
        /// Owner and system account values are strings, not user objects, so no lookup happens when
        /// they are read.
        /// </summary>
        public string PrimaryOwner { set; get; }

        public string SecondaryOwner { set; get; }

        public string SystemAccount { set; get; }


        /// <summary>
        /// Usage and storage figures arrive as text, so any unit or rounding is whatever the setter
        /// chose.
        /// </summary>
        public string Hits { set; get; }

        public string Visits { set; get; }

        public string Bandwidth { set; get; }

        public string Storage { set; get; }

        public string DiscussionStorage { set; get; }

        public string MaxStorage { set; get; }

        public string WarningStorage { set; get; }


        public string ContentDatabase { set; get; }


        public string Name { set; get; }

        public string Server { set; get; }

        public string Status { set; get; }

        public string CurrentSiteCount { set; get; }

        public string MaximumSiteCount { set; get; }

        public string DiskSizeRequired { set; get; }


        public string Guid { set; get; }

        public string ServerRelativeUrl { set; get; }


        /// <summary>
        /// Port and HostHeaderIsSiteName are strings too, so numeric and yes/no values arrive
        /// already rendered.
        /// </summary>
        public string Port { set; get; }

        public string HostName { set; get; }

        public string HostHeaderIsSiteName { set; get; }

    }
}

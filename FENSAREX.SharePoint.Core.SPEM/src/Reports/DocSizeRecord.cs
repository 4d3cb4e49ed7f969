using System;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Represents a summary record of document size report
    /// </summary>
    [Serializable]
    public class DocSizeRecord
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the size of the min.
        /// </summary>
        /// <value>The size of the min.</value>
        public Int64 MinSize { get; set; }

        /// <summary>
        /// Gets or sets the size of the max.
        /// </summary>
        /// <value>The size of the max.</value>
        public Int64 MaxSize { get; set; }

        /// <summary>
        /// Gets or sets the published count.
        /// </summary>
        /// <value>The published count.</value>
        public Int64 PublishedCount { get; set; }

        /// <summary>
        /// Gets or sets the working drafts count.
        /// </summary>
        /// <value>The working drafts count.</value>
        public Int64 WorkingDraftsCount { get; set; }

        /// <summary>
        /// Gets or sets the versions count.
        /// </summary>
        /// <value>The versions count.</value>
        public Int64 VersionsCount { get; set; }

        /// <summary>
        /// Gets or sets the recycle bins count.
        /// </summary>
        /// <value>The recycle bins count.</value>
        public Int64 RecycleBinsCount { get; set; }
    }
}

using System;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Represents a summary record of document composition
    /// </summary>
    [Serializable]
    public class DocCompRecord
    {
        /// <summary>
        /// Gets or sets the file extension.
        /// </summary>
        /// <value>The file extension.</value>
        public String FileExtension { get; set; }
        /// <summary>
        /// Gets or sets the percentage count.
        /// </summary>
        /// <value>The percentage count.</value>
        public Double PercentageCount { get; set; }
        /// <summary>
        /// Gets or sets the percentage size.
        /// </summary>
        /// <value>The percentage size.</value>
        public Double PercentageSize { get; set; }
        /// <summary>
        /// Gets or sets the total count.
        /// </summary>
        /// <value>The total count.</value>
        public Int64 TotalCount { get; set; }
        /// <summary>
        /// Gets or sets the size of the total.
        /// </summary>
        /// <value>The size of the total.</value>
        public Int64 TotalSize { get; set; }
        /// <summary>
        /// Gets or sets the published count.
        /// </summary>
        /// <value>The published count.</value>
        public Int64 PublishedCount { get; set; }
        /// <summary>
        /// Gets or sets the published size.
        /// </summary>
        /// <value>The published size.</value>
        public Int64 PublishedSize { get; set; }
        /// <summary>
        /// Gets or sets the working drafts count.
        /// </summary>
        /// <value>The working drafts count.</value>
        public Int64 WorkingDraftsCount { get; set; }
        /// <summary>
        /// Gets or sets the size of the working drafts.
        /// </summary>
        /// <value>The size of the working drafts.</value>
        public Int64 WorkingDraftsSize { get; set; }
        /// <summary>
        /// Gets or sets the versions count.
        /// </summary>
        /// <value>The versions count.</value>
        public Int64 VersionsCount { get; set; }
        /// <summary>
        /// Gets or sets the size of the versions.
        /// </summary>
        /// <value>The size of the versions.</value>
        public Int64 VersionsSize { get; set; }
        /// <summary>
        /// Gets or sets the recycle bins count.
        /// </summary>
        /// <value>The recycle bins count.</value>
        public Int64 RecycleBinsCount { get; set; }
        /// <summary>
        /// Gets or sets the size of the recycle bins.
        /// </summary>
        /// <value>The size of the recycle bins.</value>
        public Int64 RecycleBinsSize { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocCompRecord"/> class.
        /// </summary>
        public DocCompRecord()
        {
            // The percentages stay 0 until FarmDocComp fills them as fractions from 0 to 1. Counts
            // and sizes start at 0 from the field defaults.
            PercentageCount = 0.0;
            PercentageSize = 0.0;
        }


        /// <summary>
        /// Adds the count of the published.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddPublishedCount(Int64 lValue)
        {
            // Each Add method updates its own bucket and the matching total together. TotalCount
            // then always equals the sum of the four category counts, as long as only these
            // methods write. For example, published 3 plus versions 5 gives TotalCount 8. Using a
            // property setter directly breaks that sum.
            PublishedCount += lValue;
            TotalCount += lValue;
        }


        /// <summary>
        /// Adds the size of the published.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddPublishedSize(Int64 lValue)
        {
            // Sizes follow the same rule as counts: TotalSize is the sum of the four size buckets.
            // The addition is unchecked, so an overflow would wrap silently. Negative values are
            // accepted and reduce the totals.
            PublishedSize += lValue;
            TotalSize += lValue;
        }


        /// <summary>
        /// Adds the count of the working drafts.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddWorkingDraftsCount(Int64 lValue)
        {
            // Drafts count toward the same TotalCount as published items, so the total covers
            // every state.
            WorkingDraftsCount += lValue;
            TotalCount += lValue;
        }


        /// <summary>
        /// Adds the size of the working drafts.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddWorkingDraftsSize(Int64 lValue)
        {
            WorkingDraftsSize += lValue;
            TotalSize += lValue;
        }


        /// <summary>
        /// Adds the count of the versions.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddVersionsCount(Int64 lValue)
        {
            // Versions add to TotalCount alongside their item's published count, so one document
            // with history counts more than once.
            VersionsCount += lValue;
            TotalCount += lValue;
        }


        /// <summary>
        /// Adds the size of the versions.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddVersionsSize(Int64 lValue)
        {
            VersionsSize += lValue;
            TotalSize += lValue;
        }


        /// <summary>
        /// Adds the count of the recycle bins.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddRecycleBinsCount(Int64 lValue)
        {
            // Recycle-bin items are included in the totals too.
            RecycleBinsCount += lValue;
            TotalCount += lValue;
        }


        /// <summary>
        /// Adds the size of the recycle bins.
        /// </summary>
        /// <param name="lValue">The l value.</param>
        public void AddRecycleBinsSize(Int64 lValue)
        {
            RecycleBinsSize += lValue;
            TotalSize += lValue;
        }
    }
}

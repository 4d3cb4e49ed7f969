using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Defines the <see cref="AdditionalInfo" />
    /// </summary>
    public class AdditionalInfo
    {
        /// <summary>
        /// Gets or sets InfoItems
        /// </summary>
        public List<InfoItem> InfoItems { get; set; }
    }
}

/*
 * Holds the data fields of a pattern and keeps them ordered: every add and every remove re-sorts
 * the list with PatternDataField's own comparison. GetAllColumnIds returns the field ids sorted
 * separately, by Guid order. A list assigned through DataFields, as XmlSerializer does, keeps the
 * order it was given until the next add or remove.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.TemplateFolder
{
    /// <summary>
    /// Holds a config structure of data fields.<br />
    /// </summary>
    public class PatternDataFieldPool
    {
        private List<PatternDataField> dataFields = null;

        /// <summary>
        /// default constructor
        /// </summary>
        public PatternDataFieldPool()
        {
            this.dataFields = new List<PatternDataField>();
        }

        #region functional methods
        public void AddDataField(PatternDataField dataField)
        {
            this.dataFields.Add(dataField);
            // List.Sort uses the default comparer, so PatternDataField must be comparable or this
            // throws InvalidOperationException once two or more fields are present.
            this.dataFields.Sort();
        }

        public void RemoveDataField(PatternDataField dataField)
        {
            this.dataFields.Remove(dataField);
            this.dataFields.Sort();
        }

        public void Clear()
        {
            this.dataFields.Clear();
        }

        /// <summary>
        /// The ids are sorted by Guid ordering, independent of the order of the fields themselves.
        /// </summary>
        public List<Guid> GetAllColumnIds()
        {
            List<Guid> columnIds = new List<Guid>();
            foreach (PatternDataField dataField in this.DataFields)
            {
                columnIds.Add(dataField.Id);
            }
            columnIds.Sort();
            return columnIds;
        }

        /// <summary>
        /// Returns the first field with this Id, or null.
        /// </summary>
        public PatternDataField GetDataField(Guid id)
        {
            foreach (PatternDataField dataField in this.dataFields)
            {
                if (dataField.Id.Equals(id))
                {
                    return dataField;
                }
            }
            return null;
        }
        #endregion functional methods

        /// <summary>
        /// Gets and sets the data fields
        /// </summary>
        [XmlElement("DataField", Type = typeof(PatternDataField))]
        public List<PatternDataField> DataFields
        {
            get { return dataFields; }
            set { this.dataFields = value; }
        }
    }
}

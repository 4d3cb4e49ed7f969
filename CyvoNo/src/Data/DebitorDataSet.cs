using System;
using System.Data;

namespace CyvoNo.Data
{
    /// <summary>
    /// Typed cache of debitor data: status names, customers and documents, each keyed by its number
    /// as a string. Documents point to their customer (FK_CustomerToDocument) and their status
    /// (FK_StatusToDocument); the relations carry no constraints, so a document may come without parent.
    /// </summary>
    public partial class DebitorDataSet : DataSet
    {
        public DebitorDataSet()
        {
            this.DataSetName = "DebitorDataSet";
            this.StatusTable = new StatusTableDataTable();
            this.CustomerTable = new CustomerTableDataTable();
            this.DocumentTable = new DocumentTableDataTable();
            this.Tables.Add(this.StatusTable);
            this.Tables.Add(this.CustomerTable);
            this.Tables.Add(this.DocumentTable);
            this.Relations.Add(new DataRelation("FK_StatusToDocument", this.StatusTable.Columns["Id"], this.DocumentTable.Columns["StatusIdentification"], false));
            this.Relations.Add(new DataRelation("FK_CustomerToDocument", this.CustomerTable.Columns["Id"], this.DocumentTable.Columns["CustomerNumber"], false));
        }

        public StatusTableDataTable StatusTable { get; private set; }

        public CustomerTableDataTable CustomerTable { get; private set; }

        public DocumentTableDataTable DocumentTable { get; private set; }

        private static void Define(DataTable table, params object[] columns)
        {
            for (int i = 0; i < columns.Length; i += 2)
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            table.PrimaryKey = new[] { table.Columns[0] };
        }

        public class StatusTableDataTable : DataTable
        {
            public StatusTableDataTable() : base("StatusTable")
            {
                Define(this, "Id", typeof(string), "Name", typeof(string));
            }

            protected override Type GetRowType() { return typeof(StatusTableRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new StatusTableRow(builder); }
        }

        public class CustomerTableDataTable : DataTable
        {
            public CustomerTableDataTable() : base("CustomerTable")
            {
                Define(this, "Id", typeof(string), "Name", typeof(string));
            }

            protected override Type GetRowType() { return typeof(CustomerTableRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CustomerTableRow(builder); }
        }

        public class DocumentTableDataTable : DataTable
        {
            public DocumentTableDataTable() : base("DocumentTable")
            {
                Define(this, "Id", typeof(string), "Currency", typeof(string), "Amount", typeof(decimal), "KeyAmount", typeof(decimal),
                    "CustomerNumber", typeof(string), "StatusIdentification", typeof(string), "Deadline", typeof(DateTime),
                    "AccountReceivableDate", typeof(DateTime), "Text", typeof(string));
            }

            protected override Type GetRowType() { return typeof(DocumentTableRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DocumentTableRow(builder); }
        }

        public class StatusTableRow : DataRow
        {
            internal StatusTableRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get { return (string)this["Name"]; } }
        }

        public class CustomerTableRow : DataRow
        {
            internal CustomerTableRow(DataRowBuilder builder) : base(builder) { }

            public string Name { get { return (string)this["Name"]; } }
        }

        public class DocumentTableRow : DataRow
        {
            internal DocumentTableRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}

/*
 * Keeps an in-memory DebitorDataSet of documents, customers and status names, so the debitor
 * export can show customer and status names for documents fetched from the service. Rows are keyed
 * by the string form of the document number or the customer number. Add skips keys that are
 * already present, and Remove drops a row if it is found. Name lookups find the document row and
 * follow the FK_CustomerToDocument or FK_StatusToDocument relation to its parent row, so the
 * parent row must be present for a name to come back.
 */
using System;
using System.Collections.Generic;
using FIBUExport.Resources;
using CyvoNo.Data;
using CyvoNo.Common;
using CyvoNo.DocumentService;

namespace FIBUExport.Transformation.Export.AbacusConnect
{
    public class AbaDataProvider
    {
        /// <summary>
        /// Filled with status names by the constructor and with documents and customers by the Add
        /// methods.
        /// </summary>
        protected DebitorDataSet dataSet;

        public AbaDataProvider()
        {
            dataSet = new DebitorDataSet();
            // StatusId and PaymentType values both go into the same status table. Each is keyed by
            // its integer value as a string, with the localized enum text as its name; for
            // example, an enum value 2 becomes a row with key "2" and that value's resource text.
            foreach (StatusId e in Enum.GetValues(typeof(StatusId)))
            {

                dataSet.StatusTable.Rows.Add(new object[] {((int)e).ToString(), Resource.GetEnumString(e) });
            }
            foreach (PaymentType e in Enum.GetValues(typeof(PaymentType)))
            {

                dataSet.StatusTable.Rows.Add(new object[] { ((int)e).ToString(), Resource.GetEnumString(e) });
            }
         }
        /// <summary>
        /// The document key is Number.ToString(). Exists, Add, Remove and both name lookups all use
        /// it, so they agree on which row belongs to a document.
        /// </summary>
        public string GetId(DocumentComType document)
        {
            return document.Number.ToString();
        }

        public bool Exists(DocumentComType document)
        {
            return dataSet.DocumentTable.Rows.Find(GetId(document)) != null;
        }

        /// <summary>
        /// Duplicates are skipped silently. A document without payment term or deadline gets an
        /// empty deadline; the receivable date is read through .Value.
        /// </summary>
        public void Add(DocumentComType document)
        {
            if(!Exists(document))
                dataSet.DocumentTable.Rows.Add(GetId(document), document.Currency, document.Amount, document.KeyAmount, 
                    document.CustomerNumber.ToString(), document.StatusIdentification,
                    (document.PaymentTerm != null && document.PaymentTerm.DeadlineAsDate.HasValue) ? (object)document.PaymentTerm.DeadlineAsDate.Value : DBNull.Value,
                    document.AccountReceivableDate.Value, document.Text);
        }
        public void Remove(DocumentComType document)
        {
            var row = dataSet.DocumentTable.Rows.Find(GetId(document));
            if(row != null)
                dataSet.DocumentTable.Rows.Remove(row);
        }
        /// <summary>
        /// Rows.Find searches the table's primary key and returns null when no row has this key.
        /// </summary>
        public DebitorDataSet.DocumentTableRow GetDocumentRow(string documentId)
        {
            return (DebitorDataSet.DocumentTableRow)dataSet.DocumentTable.Rows.Find(documentId);
        }

        /// <summary>
        /// Returns null when the document is not in the table or has no customer row.
        /// ReceiveDocuments uses that null to decide whether to fetch the customer.
        /// </summary>
        public string GetCustomerName(DocumentComType document)
        {
            DebitorDataSet.DocumentTableRow drow = GetDocumentRow(GetId(document));
            if (drow != null)
            {
                DebitorDataSet.CustomerTableRow crow = (DebitorDataSet.CustomerTableRow)drow.GetParentRow("FK_CustomerToDocument");
                if (crow != null)
                {
                    return crow.Name;
                }
            }
            return null;
        }
        /// <summary>
        /// Works like GetCustomerName but follows FK_StatusToDocument instead.
        /// </summary>
        public string GetStatusName(DocumentComType document)
        {
            DebitorDataSet.DocumentTableRow drow = GetDocumentRow(GetId(document));
            if (drow != null)
            {
                DebitorDataSet.StatusTableRow srow = (DebitorDataSet.StatusTableRow)drow.GetParentRow("FK_StatusToDocument");
                if (srow != null)
                {
                    return srow.Name;
                }

            }
            return null;
        }


        public string GetId(CyvoNo.CustomerService.CustomerComType customer)
        {
            return customer.CustomerNumber.ToString();
        }

        public bool Exists(CyvoNo.CustomerService.CustomerComType customer)
        {
            return dataSet.CustomerTable.Rows.Find(GetId(customer)) != null;
        }

        /// <summary>
        /// Duplicate customer numbers are skipped, so calling this for every document of one
        /// customer adds a single row.
        /// </summary>
        public void Add(CyvoNo.CustomerService.CustomerComType customer)
        {
            if (!Exists(customer))
                dataSet.CustomerTable.Rows.Add(GetId(customer), customer.CodeName);
        }
    }
}

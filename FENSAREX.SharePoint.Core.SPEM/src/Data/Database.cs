/*
 * Abstract base for SPEM data access. It holds a SqlConnection and a list of site collection
 * GUIDs, and has helpers that run SELECT text into a DataSet or DataTable and that build SQL WHERE
 * fragments from GUID lists. The fill helpers apply Common.SqlCommandTimeout to every query.
 * GetDataTable opens and closes the connection itself. The filter builders join equality tests
 * with OR, with each GUID quoted as N'…', and each has a separate result for a null list and for
 * an empty one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public abstract class Database
    {
        #region Member Variables
        private SqlConnection propSqlDataConnection;
        /// <summary>
        /// Starts as an empty list, so an instance with no assigned sites still iterates without
        /// error.
        /// </summary>
        private List<Guid> propSites = new List<Guid>(0);
        #endregion

        #region Constructors
        #endregion
        #region Properties
        public List<Guid> Sites
        {
            get
            {
                return propSites;
            }
            set
            {
                propSites = value;
            }
        }

        /// <summary>
        /// Must be set before any fill or GetDataTable call, since each of them builds its adapter
        /// on this connection.
        /// </summary>
        public SqlConnection SqlDataConnection
        {
            get { return propSqlDataConnection; }
            set { propSqlDataConnection = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The adapter opens the connection itself when it is closed and closes it again
        /// afterwards; an exception is rethrown with its original stack.
        /// </summary>
        public void FillDataSet(string selectSql, string tableName, DataSet dataSet)
        {
            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(selectSql, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = Common.SqlCommandTimeout;
                try
                {
                    dataAdapter.Fill(dataSet, tableName);
                }
                catch
                {
                    throw;
                }
            }
        }
        public void FillDataTable(string selectSql, DataTable dataTable)
        {
            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(selectSql, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = Common.SqlCommandTimeout;
                try
                {
                    dataAdapter.Fill(dataTable);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The connection is opened here and closed in finally, so it has to be closed on entry;
        /// Open throws on a connection that is already open.
        /// </summary>
        public DataTable GetDataTable(string selectSql)
        {
            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(selectSql, this.SqlDataConnection))
            {
                using (DataTable dataTable = new DataTable("SPEMDataTable"))
                {

                    dataAdapter.SelectCommand.CommandTimeout = Common.SqlCommandTimeout;
                    try
                    {
                        this.SqlDataConnection.Open();
                        dataAdapter.Fill(dataTable);
                        return dataTable;
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        SqlDataConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds an OR of Webs.SiteId tests over every GUID given; for two GUIDs a and b the
        /// result is (Webs.SiteId = N'a') OR (Webs.SiteId = N'b'). An empty list gives an empty
        /// string.
        /// </summary>
        public string GetSiteCollectionsFilter(List<Guid> listSites)
        {
            string filter = "";

            foreach (Guid siteId in listSites)
            {
                if (filter.Length == 0)
                {
                    filter = string.Format("{0}(Webs.SiteId = N'{1}')", filter, siteId);
                }
                else
                {
                    filter = string.Format("{0} OR (Webs.SiteId = N'{1}')", filter, siteId);
                }
            } return filter;
        }

        /// <summary>
        /// A null list gives a LIKE '%' test, which matches every row whose column is not NULL. An
        /// empty list gives a single equality test against Guid.Empty.
        /// </summary>
        public string GetSiteCollectionsFilter(string columnName, List<Guid> listSites)
        {
            if (listSites != null)
            {
                if (listSites.Count == 0)
                {
                    return string.Format("({0} = N'{1}')", columnName, Guid.Empty);
                }
                else
                {
                    string filter = "";
                    // Iterates this.Sites, not listSites, so a requested site absent from Sites is
                    // dropped, and if none overlap the result matches only the empty GUID.
                    foreach (Guid siteId in this.Sites)
                    {
                        if (listSites.Contains(siteId))
                        {
                            if (filter.Length == 0)
                            {
                                // The first term has no leading OR, and every later term is
                                // appended as " OR (…)".
                                filter = string.Format("{0}({1} = N'{2}')", filter, columnName, siteId);
                            }
                            else
                            {
                                filter = string.Format("{0} OR ({1} = N'{2}')", filter, columnName, siteId);
                            }
                        }
                    }
                    if (filter.Length == 0)
                    {
                        filter = string.Format("({0} = N'{1}')", columnName, Guid.Empty);
                    }
                    return filter;
                }
            }
            else
            {
                return string.Format("({0} LIKE '%')", columnName);
            }            
        }

        /// <summary>
        /// Unlike the site filter, the GUIDs here are not checked against Sites, and an empty list
        /// gives the negated test NOT (column = Guid.Empty) rather than an equality test.
        /// </summary>
        public string GetGuidsFilter(string columnName, List<Guid> listGuids)
        {
            if (listGuids != null)
            {
                if (listGuids.Count == 0)
                {
                    return string.Format("NOT ({0} = N'{1}')", columnName, Guid.Empty);
                }
                else
                {
                    string filter = "";
                    foreach (Guid guid in listGuids)
                    {
                        if (filter.Length == 0)
                        {
                            filter = string.Format("{0}({1} = N'{2}')", filter, columnName, guid);
                        }
                        else
                        {
                            filter = string.Format("{0} OR ({1} = N'{2}')", filter, columnName, guid);
                        }
                    }
                    return filter;
                }
            }
            else
            {
                // LIKE '%' is not true for NULL values, so rows where the column is NULL are still
                // excluded.
                return string.Format("({0} LIKE '%')", columnName);
            }  
        }

        #endregion
    }
}

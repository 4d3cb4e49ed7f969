using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// Runs embedded schema scripts (Update4.0to5.0.sql ... StaticData.sql) against an existing
    /// repository database over one connection, opened by the first Execute and released in
    /// Dispose. The first failing batch stops the script and its exception reaches the caller.
    /// </summary>
    internal class ScriptExecutorUpdateSchema : IDisposable
    {
        private readonly string connectionString;
        private SqlConnection sqlConnection;

        public ScriptExecutorUpdateSchema(string serverName, string databaseName, bool integratedSecurity, string userName, string password)
        {
            string s = "Data Source=" + serverName + ";Initial catalog=" + databaseName;
            if (integratedSecurity)
            {
                s += ";Integrated security=SSPI";
            }
            else
            {
                s += ";user id=" + userName + ";password=" + password;
            }
            connectionString = s + ";pooling=false";
        }

        /// <summary>
        /// Executes the script embedded under the given manifest name, batch by batch; batches are
        /// separated by lines holding only GO.
        /// </summary>
        public void Execute(string resourceName)
        {
            string script;
            Stream stream = OptionsUpdate.GetEmbeddedResource(resourceName);
            if (stream == null)
            {
                throw new Exception("The script " + resourceName + " is not embedded in the configurator.");
            }
            using (StreamReader reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }

            if (sqlConnection == null)
            {
                sqlConnection = new SqlConnection(connectionString);
                sqlConnection.Open();
            }

            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0)
                {
                    continue;
                }
                using (SqlCommand command = new SqlCommand(batch, sqlConnection))
                {
                    command.CommandTimeout = 6000;
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            if (sqlConnection != null)
            {
                if (sqlConnection.State == ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
            }
        }
    }
}

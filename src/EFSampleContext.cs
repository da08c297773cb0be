/*
 * Keeps a connection string so that Database.Create can open one SqlConnection with it and close
 * it again. Dispose does nothing.
 */
using System;
using System.Data.SqlClient;

namespace POSRest
{
    /// <summary>
    /// Creates the empty database file named by a connection string (its AttachDbFilename).
    /// </summary>
    class EFSampleContext : IDisposable
    {
        public EFSampleContext(string connectString)
        {
            Database = new DatabaseCreator(connectString);
        }

        public DatabaseCreator Database { get; }

        public class DatabaseCreator
        {
            private readonly string connectString;

            public DatabaseCreator(string connectString) { this.connectString = connectString; }

            public void Create()
            {
                SqlConnection conn = new SqlConnection(connectString);
                // An exception from Open leaves Create without reaching Close.
                conn.Open();
                conn.Close();
            }
        }

        public void Dispose() { }
    }
}

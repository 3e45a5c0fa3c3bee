/*
 * Opens a SQL Server connection from a named configuration entry. The constructor looks up the
 * connection string, parses it as an Entity Framework entity connection string to take its inner
 * store connection string, and opens a SqlConnection on that string. The open connection is kept
 * in connection for Dapper calls, and Close shuts it.
 */
using Dapper;
using System.Configuration;
using System.Data.SqlClient;

namespace Seguridad
{
    public class DapperQuery
    {
        private string bdName { get; set; }
        public SqlConnection connection { get; set; }

        SqlConnection _connection;
        SqlConnection _marsConnection;
        public DapperQuery(string strBd)
        {
            this.bdName = strBd;
            GetOpenConnection();
        }

        void GetOpenConnection(bool mars = false)
        {
            // Indexing by a name that has no entry returns null, so reading ConnectionString then
            // throws NullReferenceException.
            var strConexion = ConfigurationManager.ConnectionStrings[this.bdName].ConnectionString;

            var entityString = new System.Data.Entity.Core.EntityClient.EntityConnection(strConexion);
            string connectionString = entityString.StoreConnection.ConnectionString;

            SqlConnection cnn;
            if (mars)
            {
                SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(connectionString);
                scsb.MultipleActiveResultSets = true;
                connectionString = scsb.ConnectionString;
            }

            cnn = new SqlConnection(connectionString);
            cnn.Open();
            this.connection = cnn;
        }

        public void Close()
        {
            this.connection.Close();
        }

    }
}

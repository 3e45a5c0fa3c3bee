/*
 * Opens a SqlConnection from a configuration entry stored in Entity Framework connection-string
 * format. The constructor reads the named entry and extracts the provider connection string inside
 * it. It then opens that connection and exposes it through the connection property. Callers run
 * their queries on connection and then call Close.
 */
using log4net;
using System;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Web;

namespace Nova.Libraries
{
    public class DapperQuery
    {
        private SqlConnection _connection;
        private SqlConnection _marsConnection;

        private String bdName { get; set; }
        public SqlConnection connection { get; set; }


        public DapperQuery(string strBd)
        {
            this.bdName = strBd;
            this.GetOpenConnection();
        }

        private void GetOpenConnection(bool mars = false)
        {
            // The entry is an Entity Framework connection string, so EntityConnection is used only
            // to read the plain SQL Server connection string wrapped inside it.
            var connectionString = ConfigurationManager.ConnectionStrings[bdName].ConnectionString;
            var entityBuilder = new EntityConnection(connectionString);
            var connectionStr = entityBuilder.StoreConnection.ConnectionString;

            if (mars)
            {
                // When mars is set, MultipleActiveResultSets is switched on so that several
                // readers can stay open on the one connection at the same time.
                var connectionBuilder = new SqlConnectionStringBuilder(connectionStr)
                {
                    MultipleActiveResultSets = true
                };

                connectionStr = connectionBuilder.ConnectionString;
            }

            var sqlConnection = new SqlConnection(connectionStr);
            sqlConnection.Open();
            connection = sqlConnection;
        }

        public void Close()
        {
            connection.Close();
        }


    }
}

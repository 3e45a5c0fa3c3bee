/*
 * Loads the school cycles from the database behind the "bdAriesEntities" connection name with
 * Dapper, newest id first. The nombre column is aliased to CicloEscolar so Dapper can map it.
 */
namespace Nova.Models.Kardex
{
    using Libraries;
    using Dapper;
    using System.Collections.Generic;
    using System.Linq;

    public class CiclosEscolares
    {
        public int IdCicloEscolar { get; set; }
        public string CicloEscolar { get; set; }
    }
    public class cicloescolar
    {
        public static List<CiclosEscolares> GetCiclosEscolares()
        {
            DapperQuery db = new DapperQuery("bdAriesEntities");

            string sql = "SELECT IdCicloEscolar,nombre as CicloEscolar " +
                "FROM ctCicloescolar order by IdCicloEscolar desc";
            List<CiclosEscolares> result = db.connection.Query<CiclosEscolares>(sql).ToList();
            // The connection is closed after ToList has read every row.
            db.Close();
            return result.ToList();
        }
    }
}

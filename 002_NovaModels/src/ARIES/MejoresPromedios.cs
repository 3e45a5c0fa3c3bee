/*
 * Loads the best-average students from the reporting table and joins them to student and campus
 * records held in two other databases. Dapper maps each row to a MejoresPromedios. Rows come back
 * grouped by center type and then campus, then semester, with the highest grade first and CURP
 * breaking ties.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.ARIES
{
    public class MejoresPromedios
    {

        public string CURP { get; set; }

        public string Alumno { get; set; }

        public string Campus { get; set; }

        public int Semestre { get; set; }
        public decimal Calificacion { get; set; }

        public static List<MejoresPromedios> Promedios()
        {
            List<MejoresPromedios> lstpromedios = new List<MejoresPromedios>();
            // The constructor already opens the connection, so it is ready for the query, and it
            // is closed as soon as the rows have been read.
            DapperQuery objclsDapperQuery = new DapperQuery("bdNovaEntities");

            string strQuery = @"select a.CURP,Alumno
                        ,Campus,Semestre,Calificacion
                        from Aries_stAlumnosMejoresPromedios a
                        inner join bdCtlEscSeg.dbo.ctAlumnos b on a.curp=b.curp
                        inner join bdCentrosEducativos.dbo.ptCentrosEducativos c on b.IdCampus=c.IdCampus
                        order by c.IdTipoCentro,c.IdCampus,Semestre,Calificacion desc,a.Curp";
            // Dapper matches result columns to properties by name, so a renamed or aliased column
            // would leave its property at its default.
            lstpromedios = objclsDapperQuery.connection.Query<MejoresPromedios>(strQuery).AsList();
            objclsDapperQuery.Close();

            return lstpromedios;
        }
    }
}

/*
 * Read model and query for the credential print history. GetHistorialImpresion runs raw SQL
 * through Dapper, joining Credenciales_Proceso with orders, students and campuses in bdCtlEscSeg,
 * and maps each row onto this class.
 */
using Dapper;
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;


namespace Nova.Models
{
    public class ImpresionHistorial
    {
        public long IdCredencialesProceso{get; set;}
        public string Campus{get; set;}
        public string Curp{get; set;}
        public string ApPaterno{get; set;}
        public string ApMaterno{get; set;}
        public string Nombre{get; set;}
        public string LineaCaptura{get; set;}
        public string Documento{get; set;}
        public DateTime FechaImpresion{get; set;}        

        public IQueryable GetHistorialImpresion(int Id)
        {
            string sql_añadir = string.Empty;
            // Id 0 means no centre-type filter; any other value adds an IdTipoCentro condition
            // spliced into the WHERE clause.
            if (Id != 0)
                sql_añadir = string.Format("and d.IdTipoCentro={0}", Id);

            DapperQuery dq = new DapperQuery("bdNovaEntities");            

            // Keeps rows whose FechaRegistro year is at least the server's current year minus 4:
            // with current year Y, years Y-4 through Y pass. Rows are sorted newest year first,
            // then by Curp.
            string sql = string.Format(@"select a.IdCredencialesProceso,d.NumeroNombre as Campus,b.Curp,c.ApPaterno,c.ApMaterno,c.Nombre,b.LineaCaptura,b.Documento,a.FechaRegistro as FechaImpresion
                            from Credenciales_Proceso a
                            inner join bdCtlEscSeg.dbo.ptordenes b on a.IdCampus=b.IdCampus and a.IdOrden=b.IdOrden
                            inner join bdCtlEscSeg.dbo.ctAlumnos c on c.Curp=b.Curp
                            inner join bdCtlEscSeg.dbo.ctCampus d on d.IdCampus=b.IdCampus 
                            where Year(a.Fecharegistro)>=(year(GETDATE())-4) {0}
                            order by Year(a.Fecharegistro) desc,c.curp", sql_añadir);

            List<ImpresionHistorial> list = new List<ImpresionHistorial>();
            
            // Dapper maps columns to properties by name, which is why columns are aliased, for
            // example NumeroNombre as Campus.
            list = dq.connection.Query<ImpresionHistorial>(sql).ToList();

            dq.Close();               
            // The rows are already in memory, so further LINQ on this IQueryable runs in process,
            // not in SQL.
            return list.AsQueryable();
        }
    }
}

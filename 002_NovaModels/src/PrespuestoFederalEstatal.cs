/*
 * Loads one summary row per project, Partida and CapituloInterno for the years listed in
 * Poa_SistemaAñoVigente. Each row sets the sum of the programmed product totals beside the
 * project's area budget ceiling. The query takes no parameters and runs through Dapper on the
 * bdNovaEntities connection.
 */
using System.Collections.Generic;
using System.Linq;
using Nova.Libraries;
using Dapper;
using System.Data.Entity.Infrastructure;

namespace Nova.Models
{
    public partial class PrespuestoFederalEstatal
    {
        /// <summary>
        /// In the first subquery, each non-grouped column takes max on its own. When a project has
        /// MIRs from two workers, the year, category and three name parts may come from different
        /// rows; with surnames A and B, B is shown. The ceiling subquery groups by project only, so
        /// if two years are current, their budgets are summed together.
        /// </summary>
        public static List<Poa_PrespuestoFederalEstatal> Prespuesto()
        {
            // Estatal and Federal are always returned as 0.0 here. The ceiling is the sum of the
            // project's area budget rows for the year. A project with no ceiling row, or no
            // programmed budget, is left out by the inner join.
            string query = @"select
q1.IdProyectos
,Año
,Numero
,IdConvenioLaboralTrabajadorCategoria
,Nombre
,ApellidoPaterno
,ApellidoMaterno
,Partida
,CapituloInterno
,q2.Presupuesto as TechoPresupuestal
       ,PresupuestoProgramado
 ,Estatal
 ,Federal
from
(SELECT
f.IdProyectos
, max(d.AñoMir) as Año
, max(f.Numero) as Numero
, max(d.IdConvenioLaboralTrabajadorCategoria)IdConvenioLaboralTrabajadorCategoria
, max(v.Nombre) as Nombre
, max(v.ApellidoPaterno) as ApellidoPaterno
, max(v.ApellidoMaterno) as ApellidoMaterno
, m.Partida
, m.CapituloInterno
       , sum(Total) as PresupuestoProgramado
 , 0.0 as Estatal
 , 0.0 as Federal


  FROM  Poa_Presupuesto a
  inner join Poa_Productos m on m.IdProductos = a.IdProductos
  inner join Poa_Calendario b on a.IdCalendario = b.IdCalendario
  inner join Poa_Indicadores c on c.IdIndicadores = b.IdIndicadores


  inner join Poa_Mir d on d.IdMir = c.IdMir
  inner join Convenios_stConvenioLaboralTrabajadorCategoria z on z.IdConvenioLaboralTrabajadorCategoria = d.IdConvenioLaboralTrabajadorCategoria
  inner join Convenios_stConvenioLaboralTrabajador x on x.IdConvenioLaboralTrabajador = z.IdConvenioLaboralTrabajador
  inner join Kardex_ctTrabajador y on y.IdTrabajador = x.IdTrabajador
  inner join Kardex_ctDatosPersonales v on v.IdKardex = y.IdKardex
  inner join  Poa_ProyectoArbol e on e.IdProyectoArbol = d.IdProyectoArbol
  inner join Poa_Proyectos f on f.IdProyectos = e.IdProyectos
  where d.AñoMir in (select Año from Poa_SistemaAñoVigente)
  group by f.IdProyectos,m.Partida,m.CapituloInterno ) as q1
  inner join (select sum(presupuesto) as presupuesto, IdProyectos from Poa_ProyectosAñoAreaPresupuesto tt  inner join
 Poa_ProyectosAño gg on tt.IdProyectosAño= gg.IdProyectosAño
 where gg.AñoProyectos in (select Año from Poa_SistemaAñoVigente) group by IdProyectos) as q2
 on q1.IdProyectos = q2.IdProyectos";
            DapperQuery dapper = new DapperQuery("bdNovaEntities");
            List<Poa_PrespuestoFederalEstatal> xlist = new List<Poa_PrespuestoFederalEstatal>();
            // ToList reads every row before Close runs, so the list is complete once the
            // connection is shut.
            xlist = dapper.connection.Query<Poa_PrespuestoFederalEstatal>(query).ToList();
            dapper.Close();
            return xlist;
        }
    }
}

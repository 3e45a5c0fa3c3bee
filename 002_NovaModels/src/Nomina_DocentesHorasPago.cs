/*
 * Holds the teacher-hours pay record with its validation rules and lists active teaching workers.
 * ObtenTrabajadores opens a DapperQuery on the bdNovaEntities connection and runs one SQL query
 * that joins personal data through the worker, labor agreement, category and plaza tables. It
 * keeps rows whose labor relation is DOCENTE and whose category end date has not passed, maps them
 * to conveniolaboraltrabajadorcategoriaTrabajador and then closes the connection.
 */
using Dapper;
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// MetadataType applies the Required rules in Nomina_DocentesHorasPagoMetaData to the
    /// properties here with the same names, so the nullable TotalHorasPago fails validation when it
    /// is null.
    /// </summary>
    [MetadataType(typeof(Nomina_DocentesHorasPagoMetaData))]
    public class Nomina_DocentesHorasPago
    {
        public int IdDocentesHorasPago { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public Nullable<short> TotalHorasPago { get; set; }
        public bool ImparteClases { get; set; }
        public int HorasClub { get; set; }
        public Nullable<System.DateTime> FechaMovimiento { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }

        /// <summary>
        /// Row shape for ObtenTrabajadores; Dapper fills it by matching the query's column aliases
        /// to these property names.
        /// </summary>
        public class conveniolaboraltrabajadorcategoriaTrabajador
        {
            public int IdConvenioLaboralTrabajadorCategoria { get; set; }
            public string Trabajador { get; set; }
            public string Categoria { get; set; }
        }

        public static List<conveniolaboraltrabajadorcategoriaTrabajador> ObtenTrabajadores()
        {
            var db = new DapperQuery("bdNovaEntities");

            // Esactivo is 0 once the current date reaches fechatermino, else 1; a NULL
            // fechatermino falls to the ELSE branch and gives 1, so categories with no end date
            // count as active. A worker with two active DOCENTE categories yields two rows, one
            // for each IdConvenioLaboralTrabajadorCategoria.
            var query = @"select x.IdConvenioLaboralTrabajadorCategoria, x.nombre +' '+x.apellidopaterno +' '+ x.apellidomaterno as Trabajador, x.Categoria  from (
select c.IdConvenioLaboralTrabajador, a.nombre,a.apellidopaterno, a.apellidomaterno,case  when GETDATE() >= d.fechatermino THEN 0 ELSE 1 END as Esactivo,
d.IdConvenioLaboralTrabajadorCategoria, f.Categoria, h.ConvenioLaboral,i.RelacionLaboral from Kardex_ctDatosPersonales a
inner join Kardex_ctTrabajador b on a.idkardex = b.idkardex
inner join Convenios_stConvenioLaboralTrabajador c on b.idtrabajador = c.idtrabajador
inner join Convenios_stConvenioLaboralTrabajadorCategoria d on c.IdConvenioLaboralTrabajador = d.IdConvenioLaboralTrabajador
inner join Plazas_stDistribucionPlazaCategoria e on d.IdDistribucionPlazaCategoria = e.IdDistribucionPlazaCategoria
inner join Plazas_ctCategoria f on e.IdCategoria = f.IdCategoria
inner join Convenios_stRelacionConvenioLaboral g on g.IdRelacionConvenioLaboral = f.IdRelacionConvenioLaboral
inner join Catalogos_ctConvenioLaboral h on g.IdConvenioLaboral = h.IdConvenioLaboral
inner join Catalogos_ctRelacionLaboral i on g.IdRelacionLaboral = i.IdRelacionLaboral
) as x
where Esactivo = 1 and x.RelacionLaboral='DOCENTE'";

            // ToList reads every row before Close runs, so the list is complete when the
            // connection shuts.
            var datos = db.connection.Query<conveniolaboraltrabajadorcategoriaTrabajador>(query).ToList();
            db.Close();

            return datos.ToList();
        }
    }

    public class Nomina_DocentesHorasPagoMetaData
    {
        [Required(ErrorMessage = "El Convenio Laboral Trabajador Trabajador Categoría es Obligatorio")]
        public object IdConvenioLaboralTrabajadorCategoria { get; set; }

        [Required(ErrorMessage = "El total de horas pago es un campo obligatorio")]
        public object TotalHorasPago { get; set; }

        [Required(ErrorMessage = "El campo imparte clases es un campo obligatorio")]
        public object ImparteClases { get; set; }

    }
}

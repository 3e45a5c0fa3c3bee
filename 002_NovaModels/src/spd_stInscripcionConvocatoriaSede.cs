/*
 * Records a worker category's registration at a convocatoria site and checks the site's capacity.
 * ValidaModelo counts stored registrations with the same IdConvocatoriaSede. When that count
 * reaches the site's CupoMaximo, it sets the inherited parenresult to invalid with a message.
 * Otherwise it returns parenresult without touching it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class spd_stInscripcionConvocatoriaSede: ValidacionModelos
    {
        public override ValidacionModelos.ResultadoValidacion ValidaModelo()
        {
            // A fresh bdNovaEntities context is opened here, so the count reflects saved rows
            // rather than unsaved ones in the caller's context.
            bdNovaEntities db = new bdNovaEntities();
            // This record is not yet stored, so it is not counted. With CupoMaximo 30, 29 stored
            // rows pass and 30 stored rows fail.
            var Totales = db.spd_stInscripcionConvocatoriaSede.Where(g => g.IdConvocatoriaSede == IdConvocatoriaSede).ToList().Count();
            // spd_stConvocatoriaSede is dereferenced here, so it must be loaded before validation
            // runs.
            if (Totales >= spd_stConvocatoriaSede.CupoMaximo)
            {
                parenresult.IsValid = false;
                parenresult.Mensaje = "Debido a la inscripcion en linea , el cupo de este sede  ha llegado a su limite por lo que no ha sido posible completar la inscripción, lo invitamos a participar en otras sede";
            }
   

            return parenresult;
        }
        public int IdInscripcionConvocatoriaSede { get; set; }
        public int IdConvocatoriaSede { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        public System.DateTime FechaEvaluacion { get; set; }
        public bool EsApto { get; set; }
        public int IdUsuario { get; set; }
    
        public virtual spd_stConvocatoriaSede spd_stConvocatoriaSede { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}

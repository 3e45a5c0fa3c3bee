/*
 * Entity for one credential request tied to an order, identified by IdOrden together with
 * IdCampus. It holds day counters for each pending stage, document and academic data, and the
 * later collection date and recipient. Its prints are reached through Credenciales_Impresiones,
 * which the constructor starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Proceso
    {
        public Credenciales_Proceso()
        {
            this.Credenciales_Impresiones = new HashSet<Credenciales_Impresiones>();
        }
    
        public long IdCredencialesProceso { get; set; }
        /// <summary>
        /// Nullable; the history query in ImpresionHistorial reads this as FechaImpresion and
        /// filters on its year.
        /// </summary>
        public Nullable<System.DateTime> FechaRegistro { get; set; }
        public int IdOrden { get; set; }
        public short IdCampus { get; set; }
        public short DiasSinCompletarDatos { get; set; }
        public short DiasSinImprimir { get; set; }
        /// <summary>
        /// Unlike the other day counters, this one is nullable.
        /// </summary>
        public Nullable<short> DiasSinRecorgerCredencial { get; set; }
        public short DiasSinFoto { get; set; }
        public string Documento { get; set; }
        public short IdModalidadEstudio { get; set; }
        public string Servicio { get; set; }
        public string CicloEscolarAlumno { get; set; }
        public string CicloEscolarOrden { get; set; }
        public string PlanEstudio { get; set; }
        /// <summary>
        /// This date and the receiving worker id below are both nullable, so a request can be
        /// stored before anyone collects it.
        /// </summary>
        public Nullable<System.DateTime> FechaRecoleccion { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoriaRecibio { get; set; }
    
        public virtual Catalogos_ctModalidadEstudio Catalogos_ctModalidadEstudio { get; set; }
        public virtual ICollection<Credenciales_Impresiones> Credenciales_Impresiones { get; set; }
    }
}

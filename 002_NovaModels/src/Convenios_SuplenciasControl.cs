/*
 * Tracks one suplencia across up to three Convenios_stConvenioLaboralTrabajadorCategoria rows,
 * with optional links to an incidencia and a solicitud and an EsTerminada flag.
 */
using System;

namespace Nova.Models
{
    
    public class Convenios_SuplenciasControl
    {
        public int IdSuplencias { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaAnterior { get; set; }
        /// <summary>
        /// Only IdConvenioLaboralTrabajadorCategoria and
        /// IdConvenioLaboralTrabajadorCategoriaAnterior are required. This Cubierto id,
        /// IdIncidenciaTrabajador (a long) and IdSuplenciaSolicitud may all be null. The numbered
        /// navigation properties are not paired to ids anywhere in this class.
        /// </summary>
        public Nullable<int> IdConvenioLaboralTrabajadorCategoriaCubierto { get; set; }
        public Nullable<long> IdIncidenciaTrabajador { get; set; }
        public bool EsTerminada { get; set; }
        public Nullable<int> IdSuplenciaSolicitud { get; set; }
    
        public virtual Nomina_SuplenciasSolicitudes Nomina_SuplenciasSolicitudes { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria2 { get; set; }
        public virtual IncidenciaPermiso_stIncidenciaTrabajador IncidenciaPermiso_stIncidenciaTrabajador { get; set; }
    }
}

/*
 * One state project row naming its program, subprogram, project and activity. It links to its
 * programmatic structure rows and to up to two worker category records.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_ProyectosEstatales
    {
        public Poa_ProyectosEstatales()
        {
            // Empty HashSet, so structure rows can be added before any are loaded.
            this.Poa_EstructuraProgramaticaEstatal = new HashSet<Poa_EstructuraProgramaticaEstatal>();
        }

        public int IdProyectosEstatales { get; set; }
        public string Actividad { get; set; }
        public string Programa { get; set; }
        public string ProyectoEstatal { get; set; }
        public string SubPrograma { get; set; }
        /// <summary>
        /// Nullable, as are the other worker id and the modification date, so a row may exist with
        /// none of them set.
        /// </summary>
        public Nullable<int> IdConvenioLaboralTrabajadorCategoriaResponsable { get; set; }
        public Nullable<System.DateTime> FechaUltimaModificacion { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual ICollection<Poa_EstructuraProgramaticaEstatal> Poa_EstructuraProgramaticaEstatal { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
    }
}

/*
 * Records one loan of a Cinedebates_ctPeliculas to a
 * Convenios_stConvenioLaboralTrabajadorCategoria, with its Cinedebates_ctEstatusFormato and a
 * navigation property to each of the three.
 */
using System;

namespace Nova.Models
{
    
    public class Cinedebates_stPrestamos
    {
        public int IdPrestamo { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdPelicula { get; set; }
        public System.DateTime FechaPrestamo { get; set; }
        /// <summary>
        /// FechaEntrega is nullable and FechaPrestamo is not, so a row can exist with no
        /// FechaEntrega set.
        /// </summary>
        public Nullable<System.DateTime> FechaEntrega { get; set; }
        public string Comentarios { get; set; }
        public int IdEstatusFormato { get; set; }
        public bool Notificacion { get; set; }
    
        public virtual Cinedebates_ctEstatusFormato Cinedebates_ctEstatusFormato { get; set; }
        public virtual Cinedebates_ctPeliculas Cinedebates_ctPeliculas { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}

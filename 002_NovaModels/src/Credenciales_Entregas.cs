/*
 * Entity that records one delivery of a printed credential: the print it belongs to, the delivery
 * date, and two worker-category ids, one for who handed it over and one for who received it. Both
 * worker navigations share one type, and nothing in this class pairs each one with its Id field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Entregas
    {
        public long IdCredencialesEntregadas { get; set; }
        public long IdCredencialesImpresiones { get; set; }
        public System.DateTime FechaEntrega { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaEntrego { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRecibio { get; set; }
    
        public virtual Credenciales_Impresiones Credenciales_Impresiones { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
    }
}

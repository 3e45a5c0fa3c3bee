/*
 * Entity for one stock entry of credentials, with its invoice, unit price, receiving worker
 * category and study modality. Prints that drew on this entry are reached through
 * Credenciales_Impresiones, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Inventario
    {
        public Credenciales_Inventario()
        {
            this.Credenciales_Impresiones = new HashSet<Credenciales_Impresiones>();
        }

        public int IdCredencialesInventario { get; set; }
        public System.DateTime FechaEntrada { get; set; }
        public string Factura { get; set; }
        public decimal PrecioUnitario { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// Existencias and Entradas are short, so counts above 32767 do not fit.
        /// </summary>
        public short Existencias { get; set; }
        public short Entradas { get; set; }
        public short IdModalidadEstudio { get; set; }
    
        public virtual Catalogos_ctModalidadEstudio Catalogos_ctModalidadEstudio { get; set; }
        public virtual ICollection<Credenciales_Impresiones> Credenciales_Impresiones { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}

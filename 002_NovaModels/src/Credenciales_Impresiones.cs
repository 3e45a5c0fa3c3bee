/*
 * Entity for one credential print or reprint, linked to the process that requested it, the worker
 * category who printed it, the reprint reason and the inventory lot it drew from. The constructor
 * fills Credenciales_Entregas with an empty set, so deliveries can be added to a new print before
 * it is loaded or saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Impresiones
    {
        public Credenciales_Impresiones()
        {
            this.Credenciales_Entregas = new HashSet<Credenciales_Entregas>();
        }
    
        public long IdCredencialesImpresiones { get; set; }
        /// <summary>
        /// Nullable, so a print can be stored with no related process row.
        /// </summary>
        public Nullable<long> IdCredencialesProceso { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaImprimio { get; set; }
        public System.DateTime FechaReimpresion { get; set; }
        public short IdCredencialesMotivoReimpresion { get; set; }
        public int IdCredencialesInventario { get; set; }
    
        public virtual ICollection<Credenciales_Entregas> Credenciales_Entregas { get; set; }
        public virtual Credenciales_Inventario Credenciales_Inventario { get; set; }
        public virtual Credenciales_MotivoReimpresion Credenciales_MotivoReimpresion { get; set; }
        public virtual Credenciales_Proceso Credenciales_Proceso { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}

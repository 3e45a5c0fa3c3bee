/*
 * Records a FechaHomologacion, which may be null, for one IdTrabajador with its
 * Kardex_ctTrabajador.
 */
using System;

namespace Nova.Models
{
    
    public class Convenios_stHomologados
    {
        public int IdHomologado { get; set; }
        public int IdTrabajador { get; set; }
        public Nullable<System.DateTime> FechaHomologacion { get; set; }
    
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
    }
}

/*
 * Stores one calculation line for a worker incidence: the QuincenaMes text, the DiasPagados100 and
 * DiasPagados40 day counts, accumulated days, an optional year and daily pay, and a nullable
 * EsAplicada flag.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_IncidenciaPermisoCalculo
    {
        public long IdIncidenciaTrabajadorCalculo { get; set; }
        public long IdIncidenciaTrabajador { get; set; }
        public string QuincenaMes { get; set; }
        public int DiasPagados100 { get; set; }
        public int DiasPagados40 { get; set; }
        public int DiasAcumulados { get; set; }
        public Nullable<short> Año { get; set; }
        public Nullable<decimal> PercepcionDiaria { get; set; }
        public Nullable<bool> EsAplicada { get; set; }
    
        public virtual IncidenciaPermiso_stIncidenciaTrabajador IncidenciaPermiso_stIncidenciaTrabajador { get; set; }
    }
}

/*
 * A file attached to an additional-benefit request, holding its image URL, an observation, and the
 * user id and update time, tied to Nomina_PrestacionesAdicionales by IdPrestacionesAdicionales.
 */
namespace Nova.Models
{
    using System;
    
    public class Nomina_PrestacionArchivos
    {
        public int IdNominaPrestacionArchivo { get; set; }
        public int IdPrestacionesAdicionales { get; set; }
        public string ImagenUrl { get; set; }
        public string Observacion { get; set; }
        public int Usuario { get; set; }
        public System.DateTime FechaActualizacion { get; set; }
    
        public virtual Nomina_PrestacionesAdicionales Nomina_PrestacionesAdicionales { get; set; }
    }
}

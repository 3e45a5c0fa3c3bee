/*
 * Header of a material request made by a trabajador. It holds the request date, the free-text
 * Porque, Como and Resultados answers, the authorising and approving users, and the detail lines,
 * which start as an empty set.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MaterialDidactico_Solicitud
    {
        public MaterialDidactico_Solicitud()
        {
            this.MaterialDidactico_SolicitudDetalle = new HashSet<MaterialDidactico_SolicitudDetalle>();
        }
    
        public int IdSolicitud { get; set; }
        public int IdTrabajador { get; set; }
        public System.DateTime FechaSolicitud { get; set; }
        /// <summary>
        /// FechaAtencion, IdUsuarioAutorizo, VistoBueno and IdUsuarioVistoBueno are nullable and
        /// stay null on a new request until they are filled in.
        /// </summary>
        public Nullable<System.DateTime> FechaAtencion { get; set; }
        public string Modalidad { get; set; }
        public string CentroEducativo { get; set; }
        public Nullable<int> IdUsuarioAutorizo { get; set; }
        public string Porque { get; set; }
        public string Como { get; set; }
        public string Resultados { get; set; }
        public Nullable<bool> VistoBueno { get; set; }
        /// <summary>
        /// This link is optional: null means no MaterialDidactico_ctConvocatoria is attached.
        /// </summary>
        public Nullable<int> IdConvocatoria { get; set; }
        public Nullable<int> IdUsuarioVistoBueno { get; set; }

        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual MaterialDidactico_ctConvocatoria MaterialDidactico_ctConvocatoria { get; set; }
        public virtual ICollection<MaterialDidactico_SolicitudDetalle> MaterialDidactico_SolicitudDetalle { get; set; }
    }
}

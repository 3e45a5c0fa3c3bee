/*
 * A flat record of a person's listing data: ordering, identifiers, name parts, RFC, CURP,
 * category, assignment, user, dates and status. It holds data only.
 */
using System;

namespace Nova.Models
{
   public class vwWebMenu
    {
        /// <summary>
        /// Orden is nullable, so any sort on it must decide where null rows go.
        /// </summary>
        public long? Orden { get; set; }
        /// <summary>
        /// The property named primary is a non-nullable long. Properties named ide, appat, apmat
        /// and rfc keep the names they have.
        /// </summary>
        public long primary { get; set; }
        public string nombre { get; set; }
        public string appat { get; set; }
        public string apmat { get; set; }
        public string rfc { get; set; }
        public string Curp { get; set; }
        public int ide { get; set; }
        /// <summary>
        /// Both dates are nullable, so a missing date stays null.
        /// </summary>
        public DateTime? fecha { get; set; }
        public string Observacion { get; set; }
        public string Categoria { get; set; }
        public string Adscripcion { get; set; }
        public string LaboraFisicamente { get; set; }
        public string Usuario { get; set; }
        public string Rlab { get; set; }
        public DateTime? fechaprimerNombra { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// statusbaja is a nullable bool, so it can be true, false or null, next to the text
        /// Status.
        /// </summary>
        public bool? statusbaja { get; set; }
    }
}

/*
 * Carries one row of a worker result set with names, work relation and location, phones, the CURP,
 * RFC and NSS identifiers, a photo, and allergy and condition notes. IdTrabajador is the only
 * value-type member, and it is nullable.
 */
namespace Nova.Models
{
    using System;
    
    public class spGafetes2023_Result
    {
        public Nullable<int> IdTrabajador { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string RelacionLaboral { get; set; }
        public string UbicacionFisica { get; set; }
        public string TelefonoTrabajo { get; set; }
        public string CURP { get; set; }
        public string RFC { get; set; }
        public string NSS { get; set; }
        /// <summary>
        /// The photo is stored as raw bytes, and no image format is recorded alongside it.
        /// </summary>
        public byte[] Fotografia { get; set; }
        public string AvisaE { get; set; }
        public string TelefonoCelular { get; set; }
        public string TelefonoParticular { get; set; }
        public string Alergias { get; set; }
        public string Padecimientos { get; set; }
        public string Tipo { get; set; }
    }
}

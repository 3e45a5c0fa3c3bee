/*
 * Flat row for a campus: numbering and names, centre type, optional model, adscription,
 * responsible and location ids, phone and fax numbers with area codes, social-security
 * registration data, coordinates and a validity flag.
 */
using System;

namespace Nova.Models
{
    public class vwCampus
    {
        public Int16 IdCampus { get; set; }
        public int Numero { get; set; }
        public string Nombre { get; set; }
        public string NombreLargo { get; set; }
        public Int16 IdTipoCentro { get; set; }
        public string ClaveSep { get; set; }
        /// <summary>
        /// Nullable ids may be absent in a row. IdCampus, Numero, IdTipoCentro, idMpio2 and
        /// idArealab must always have a value.
        /// </summary>
        public int? IdModelo { get; set; }
        public short? IdAdscripcion { get; set; }
        public int? IdResponsable { get; set; }
        public DateTime? FechaCreacion { get; set; }
        public int? IdEstado { get; set; }
        public long? IdLocalidad { get; set; }
        public long? IdMpio { get; set; }
        public string Direccion { get; set; }
        /// <summary>
        /// Each phone and fax comes as a Lada field and a number field, kept apart.
        /// </summary>
        public string LadaTelPropio { get; set; }
        public string TelPropio { get; set; }
        public string LadaFax { get; set; }
        public string Fax { get; set; }
        public string Mail { get; set; }
        public string LadaTelCaseta { get; set; }
        public string TelCaseta { get; set; }
        public string LadaTelMunicipio { get; set; }
        public string TelMunicipio { get; set; }
        public int? IdAuxiliar { get; set; }
        public string RegPatronal { get; set; }
        public int? IdTurnos { get; set; }
        public string Usuario { get; set; }
        public DateTime? HoraFechaMov { get; set; }
        public int idMpio2 { get; set; }
        public int idArealab { get; set; }
        public string NumeroNombre { get; set; }
        public Int16? IdCampusOs { get; set; }
        public string RegistroPatronalImss { get; set; }
        public string SubDelegacion { get; set; }
        public string UnidadMedicinaFamiliar { get; set; }
        public string GuiaImss { get; set; }
        /// <summary>
        /// Coordinates are strings and need parsing before any numeric use.
        /// </summary>
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        /// <summary>
        /// Vigente can be null as well as true or false, so a filter for current campuses must
        /// decide how null counts.
        /// </summary>
        public bool? Vigente { get; set; }
    }
}

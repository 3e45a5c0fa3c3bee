/*
 * Holds one person's record keyed by IdKardex. It stores identity strings such as CURP, RFC and
 * NSS, names and birth date, and a home address with short ids for localidad, municipio and
 * estado. It also keeps contact data, birthplace ids with IdPais, and health and status fields.
 * Its three collections gather the person's photographs, trabajador records and UsuarioKardex
 * links; the photograph and trabajador rows point back through IdKardex.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_ctDatosPersonales
    {
        /// <summary>
        /// Starts the photograph, trabajador and UsuarioKardex sets empty, so new child records can
        /// be added without null checks.
        /// </summary>
        public Kardex_ctDatosPersonales()
        {
            this.Kardex_ctDatosPersonalesFotografias = new HashSet<Kardex_ctDatosPersonalesFotografias>();
            this.Kardex_ctTrabajador = new HashSet<Kardex_ctTrabajador>();
            this.UsuarioKardex = new HashSet<UsuarioKardex>();
        }
    
        public int IdKardex { get; set; }
        public Nullable<int> IdeEmpleadoAnt { get; set; }
        public string CURP { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public System.DateTime FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string RFC { get; set; }
        public string Calle { get; set; }
        /// <summary>
        /// NumeroInterior and NumeroExterior are nullable ints, so a missing number is null; Letra
        /// and SinNumero are kept apart from them.
        /// </summary>
        public Nullable<int> NumeroInterior { get; set; }
        public string Letra { get; set; }
        public Nullable<int> NumeroExterior { get; set; }
        public string Colonia { get; set; }
        /// <summary>
        /// CodigoPostal is a decimal, not a string, so leading zeros are not kept: 01000 is stored
        /// as 1000.
        /// </summary>
        public decimal CodigoPostal { get; set; }
        public short IdLocalidadVive { get; set; }
        public short IdMunicipioVive { get; set; }
        public short IdEstadoVive { get; set; }
        public string Telefono { get; set; }
        public string TelefonoCelular { get; set; }
        public string CorreoElectronico { get; set; }
        public short IdLocalidadNacimiento { get; set; }
        public short IdMunicipioNacimiento { get; set; }
        public short IdEstadoNacimiento { get; set; }
        public short IdPais { get; set; }
        public string LaboraFisicamente { get; set; }
        /// <summary>
        /// Id, ProcesoCompletado, IdTipoSangre and FechaUltimaActualizacion are nullable, and null
        /// means no value was stored.
        /// </summary>
        public Nullable<int> Id { get; set; }
        public Nullable<bool> ProcesoCompletado { get; set; }
        public bool SinNumero { get; set; }
        public string NSS { get; set; }
        public Nullable<short> IdTipoSangre { get; set; }
        public Nullable<System.DateTime> FechaUltimaActualizacion { get; set; }
        public bool EsDocente { get; set; }
        public string Padecimientos { get; set; }
        public string Alergias { get; set; }
        public int IdEstadoCivil { get; set; }

        public virtual ICollection<Kardex_ctDatosPersonalesFotografias> Kardex_ctDatosPersonalesFotografias { get; set; }
        public virtual ICollection<Kardex_ctTrabajador> Kardex_ctTrabajador { get; set; }
        public virtual ICollection<UsuarioKardex> UsuarioKardex { get; set; }
    }
}

/*
 * Holds one student row used when printing credentials. It covers selection and attention flags
 * with a row number, identity and CURP, birth and home places, contact, parent and tutor data,
 * secondary-school data, campus, plan, cycle and status fields, and photo and QR images. Many ids
 * appear next to a readable name, such as IdCampus with Campus, so both must be kept in step by
 * whatever fills them. The type has no behavior and only receives values.
 */
namespace Nova.Models
{
    using System;
    
    public class spObtenAlumnosCredencialesImpresion2012_Result
    {
        /// <summary>
        /// Seleccion is nullable, so null and false are distinct here. A test for true treats both
        /// of them as not selected.
        /// </summary>
        public Nullable<bool> Seleccion { get; set; }
        public Nullable<long> No { get; set; }
        public Nullable<bool> Atendido { get; set; }
        public Nullable<System.DateTime> FechaAtendido { get; set; }
        public int IdPlanEstudio { get; set; }
        public string Matricula { get; set; }
        public string Nombre { get; set; }
        public string ApPaterno { get; set; }
        public string ApMaterno { get; set; }
        /// <summary>
        /// Full names are delivered already joined next to the split parts. Changing Nombre or the
        /// surnames does not update NombreCompletoAlumno or NombreCompletoAlumnoCurp.
        /// </summary>
        public string NombreCompletoAlumno { get; set; }
        public string NombreCompletoAlumnoCurp { get; set; }
        public string Curp { get; set; }
        public string Sexo { get; set; }
        public Nullable<System.DateTime> FechaNacimiento { get; set; }
        /// <summary>
        /// Birth-place ids are non-nullable shorts. The secondary-school place ids further down are
        /// nullable ints.
        /// </summary>
        public short IdLocalidadNac { get; set; }
        public short IdMpioNac { get; set; }
        public short IdEstadoNac { get; set; }
        public string Calle { get; set; }
        public string Numero { get; set; }
        public string CalleNumero { get; set; }
        public string Colonia { get; set; }
        public string LocalidadViv { get; set; }
        /// <summary>
        /// The postal code is held as a number, so it keeps no leading zeros, and it is null when
        /// absent.
        /// </summary>
        public Nullable<int> CodigoPostal { get; set; }
        public short IdLocalidadViv { get; set; }
        public short IdMpioViv { get; set; }
        public short IdEstadoViv { get; set; }
        public string ClaveLada { get; set; }
        public string Telefono { get; set; }
        public string CorreoElectronico { get; set; }
        public Nullable<short> IdTipoSanguineo { get; set; }
        public Nullable<short> IdGrupoEtnico { get; set; }
        public string BecaOportunidades { get; set; }
        public Nullable<short> IdEstadoCivil { get; set; }
        public string NombrePadre { get; set; }
        public string ApPaternoPadre { get; set; }
        public string ApMaternoPadre { get; set; }
        public string Tutor { get; set; }
        public string TelefonoTutor { get; set; }
        public Nullable<short> IdOcupacionPadre { get; set; }
        public string TelefonoPadre { get; set; }
        public string NombreMadre { get; set; }
        public string ApPaternoMadre { get; set; }
        public string ApMaternoMadre { get; set; }
        public Nullable<short> IdOcupacionMadre { get; set; }
        public string TelefonoMadre { get; set; }
        public Nullable<short> IdTiempoTranslado { get; set; }
        public Nullable<short> IdTransporte { get; set; }
        public string cveSecundaria { get; set; }
        public Nullable<decimal> PromedioSecundaria { get; set; }
        public short IdValorCicloIngreso { get; set; }
        public short IdCicloEscolar { get; set; }
        public string NoImss { get; set; }
        public short IdCampus { get; set; }
        public short IdStatusAlumno { get; set; }
        public string EstadoViv { get; set; }
        public string MunicipioViv { get; set; }
        public string EstadoNac { get; set; }
        public string MunicipioNac { get; set; }
        public string LocalidadNac { get; set; }
        /// <summary>
        /// The secondary-school location ids are nullable ints, a wider type than the short ids
        /// used for birth and home places.
        /// </summary>
        public Nullable<int> IdEstadoSec { get; set; }
        public Nullable<int> IdMpioSec { get; set; }
        public Nullable<int> IdLocalidadSec { get; set; }
        public string EstadoSec { get; set; }
        public string MunicipioSec { get; set; }
        public string LocalidadSec { get; set; }
        public string NombreSec { get; set; }
        public short IdValorCiclo { get; set; }
        public Nullable<short> IdStatusProceso { get; set; }
        /// <summary>
        /// IdPlanEstudioA and IdPlanEstudioB are nullable shorts, while IdPlanEstudio above is a
        /// required int.
        /// </summary>
        public Nullable<short> IdPlanEstudioA { get; set; }
        public Nullable<short> IdPlanEstudioB { get; set; }
        public string Campus { get; set; }
        public string PlanEstudio { get; set; }
        public string TipoSanguineo { get; set; }
        public string StatusProceso { get; set; }
        public Nullable<int> Edad { get; set; }
        public Nullable<int> SiguienteValorCiclo { get; set; }
        public Nullable<int> IdSiguienteValorCiclo { get; set; }
        public string NombreCiclo { get; set; }
        public short IdStatusAlumnoGrupal { get; set; }
        public string Alergia { get; set; }
        /// <summary>
        /// The photo is held as raw bytes, and no content type travels with it here.
        /// </summary>
        public byte[] Foto { get; set; }
        public string NombreStatus { get; set; }
        public string Carrera { get; set; }
        public Nullable<System.DateTime> FechaPago { get; set; }
        /// <summary>
        /// FechaRegistro is required, unlike FechaPago above it, which may be null.
        /// </summary>
        public System.DateTime FechaRegistro { get; set; }
        public string NombreCicloEscolar { get; set; }
        public Nullable<int> CampusNumero { get; set; }
        public string CampusNombre { get; set; }
        public string ModalidadEstudio { get; set; }
        public int IdOrden { get; set; }
        public short IdCicloEscolarOrden { get; set; }
        public string CicloEscolarOrden { get; set; }
        public string Grado { get; set; }
        public string CarreraNombreAbreviado { get; set; }
        /// <summary>
        /// The QR image is held as raw bytes, like Foto.
        /// </summary>
        public byte[] QrCodigo { get; set; }
        public string CurpIdCicloIdValorciclo { get; set; }
    }
}

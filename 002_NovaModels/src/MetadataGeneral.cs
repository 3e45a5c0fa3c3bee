/*
 * Holds Data Annotations metadata for training catalogs, whose rules are applied to entities that
 * point at them through MetadataType, matched by property name. It also holds small result types
 * for participant counts.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using Nova.Validation;

namespace Nova.Models
{
    public class Capacitacion_ctAreaConocimientoMetaData
    {
        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only values, since empty strings
        /// are not allowed by default.
        /// </summary>
        [Required]
        public string AreaConocimiento { get; set; }
    }

    public class Capacitacion_stConvocatoriasCursosMetaData
    {
        /// <summary>
        /// Properties are typed object because only the name has to match the entity property; the
        /// type here plays no part in validation.
        /// </summary>
        [Required(ErrorMessage = "La convocatoria es un campo obligatorio")]
        public object IdConvocatoria { get; set; }

        [Required(ErrorMessage = "El curso es un campo obligatorio")]
        public object IdCurso { get; set; }

        [Required(ErrorMessage = "La fecha de inicio del curso es un campo obligatorio")]
        public object FechaInicioCurso { get; set; }

        /// <summary>
        /// DateGreaterThan names the start-date property by string, so renaming FechaInicioCurso
        /// requires updating this argument too.
        /// </summary>
        [Required(ErrorMessage = "La fecha de término del curso es un campo obligatorio")]
        [DateGreaterThan("FechaInicioCurso", "La Fecha de Término debe de ser mayor o igual a la fecha de inicio")]
        public object FechaTerminoCurso { get; set; }

        [Required(ErrorMessage = "Las horas del curso es un campo obligatorio")]
        public object HorasCurso { get; set; }
    }

    [MetadataType(typeof(CapacitacionCatalogoIncidenciasMetaData))]
    public partial class Capacitacion_ctIncidencias { }
    /// <summary>
    /// Attached to Capacitacion_ctIncidencias by the MetadataType attribute just above, so these
    /// two rules run when that entity is validated.
    /// </summary>
    public class CapacitacionCatalogoIncidenciasMetaData
    {
        [Required]
        public string Incidencia { get; set; }
        [Required]
        public string SinDerechoAConstancia { get; set; }
    }

    public class Capacitacion_ctCursoMetaData
    {
        [Required]
        public string Curso { get; set; }
    }

    public class Capacitacion_ctEmpresaMetaData
    {
        [Required]
        public string Empresa { get; set; }

        [Required]
        public string Direccion { get; set; }

        /// <summary>
        /// RegularExpressionAttribute must match the whole value, so "\d+" accepts "5551234" but
        /// rejects "555-1234".
        /// </summary>
        [Required]
        [RegularExpression(@"\d+", ErrorMessage = "Solo introduzca números.")]
        public string Telefono { get; set; }

        [Required]
        public string Contacto { get; set; }

        [Required]
        public string CorreoElectronico { get; set; }

        [Required]
        public string RFC { get; set; }

        /// <summary>
        /// Exactly five digits: "06600" passes, while "6600" and "066001" fail.
        /// </summary>
        [Required]
        [RegularExpression(@"\d{5}", ErrorMessage = "Solo introduzca solo 5 números.")]
        public string CodigoPostal { get; set; }

        [Required]
        public string ActividadPreponderante { get; set; }

        /// <summary>
        /// Accepts ASCII letters, underscore, whitespace, and lowercase accented vowels or ñ, so
        /// "Nuevo León" passes and "Edo. 1" fails. Empty text passes the pattern, but Required
        /// rejects it.
        /// </summary>
        [Required]
        [RegularExpression(@"^[a-zA-Z_áéíóúñ\s]*$", ErrorMessage = "Solo introduzca letras.")]
        public string Estado { get; set; }

        [Required]
        [RegularExpression(@"^[a-zA-Z_áéíóúñ\s]*$", ErrorMessage = "Solo introduzca letras.")]
        public string Ciudad { get; set; }
    }

    public class Capacitacion__ctIncidenciasMetaData
    {
        [Required(ErrorMessage = "La incidencia es un campo obligatorio")]
        public object Incidencia { get; set; }

        [Required(ErrorMessage = "El Sin Derecho A Constancias un campo obligatorio")]
        public string SinDerechoAConstancia { get; set; }
    }

    public class Capacitacion_ctSedeMetaData
    {
        [Required]
        public string Sede { get; set; }

        [Required]
        public string Direccion { get; set; }

        [Required]
        [RegularExpression(@"\d+", ErrorMessage = "Solo introduzca números.")]
        public string Telefono { get; set; }
    }

    public class Capacitacion_ctCoordinadoresMetaData
    {
        /// <summary>
        /// For non-string values, Required only rejects null.
        /// </summary>
        [Required]
        public object IdKardex { get; set; }

        [Required]
        public object FechaRegistroCoordinador { get; set; }

        [Required]
        public object FechaVencimientoCoordinador { get; set; }
    }

    /// <summary>
    /// Declares no rules, so linking an entity to it adds no validation.
    /// </summary>
    public class Capacitacion_stAsistenciaMetaData
    {
    }

    public class Capacitacion_stAulaSedeMetaData
    {
        [Required(ErrorMessage = "el aula es un campo obligatorio")]
        public object Aula { get; set; }

        [Required(ErrorMessage = "la sede es un campo obligatorio")]
        public object IdSede { get; set; }

        [Required(ErrorMessage = "la ubicación física es un campo obligatorio")]
        public object UbicacionFisica { get; set; }
    }

    public class Capacitacion_stConstanciasImpresasMetaData
    {
        [Required]
        public object Observaciones { get; set; }
    }

    #region Objetos de consulta

    /// <summary>
    /// Query result row pairing a service name with its participant count.
    /// </summary>
    public class ServicioParticipantes
    {
        public string Servicio { get; set; }
        public int Participantes { get; set; }
    }

    /// <summary>
    /// Query result row with the participant count for one sex value.
    /// </summary>
    public class SexoParticipantes
    {
        public string Sexo { get; set; }
        public int Participantes { get; set; }
    }

    /// <summary>
    /// Query result row counting participants per organizational structure, which is held as a
    /// short value.
    /// </summary>
    public class EstructuraPadreParticipante
    {
        public short EstructuraOrganica { get; set; }
        public int Participantes { get; set; }
    }
    #endregion
}

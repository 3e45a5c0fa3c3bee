/*
 * Entity classes for training catalogs, coordinators, instructors, venues and per-convocatoria
 * permission rows, each holding scalar keys plus virtual navigation properties that Entity
 * Framework fills in. Each constructor shown puts an empty HashSet in every collection navigation
 * of its class, so related rows can be added before anything is loaded. Several classes also have
 * static helpers that open a new bdNovaEntities or bdAriesEntities context, run one query and
 * materialize it with ToList. The rows they return belong to that new context, not to any context
 * the caller holds. The MetadataType attributes send data annotation lookups to separate metadata
 * classes.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using Nova.Models;
using System.Web.Mvc;


namespace Nova.Models
{
    #region Capacitaciones

    /// <summary>
    /// Validation and MVC metadata read attributes from Capacitacion_ctCoordinadoresMetaData as if
    /// they were declared on these properties.
    /// </summary>
    [MetadataType(typeof(Capacitacion_ctCoordinadoresMetaData))]
    public class Capacitacion_ctCoordinadores
    {
        /// <summary>
        /// Starting with an empty set lets code add aulas to a new coordinator without a null
        /// check.
        /// </summary>
        public Capacitacion_ctCoordinadores()
        {
            this.Capacitacion_stConvocatoriasCursosSedesAulas = new HashSet<Capacitacion_stConvocatoriasCursosSedesAulas>();
        }

        public int IdCoordinador { get; set; }
        /// <summary>
        /// Foreign key behind the Kardex_ctDatosPersonales navigation. ObtenKardex yields the
        /// IdKardex values that can go here.
        /// </summary>
        public int IdKardex { get; set; }
        public System.DateTime FechaRegistroCoordinador { get; set; }
        public System.DateTime FechaVencimientoCoordinador { get; set; }

        public virtual ICollection<Capacitacion_stConvocatoriasCursosSedesAulas> Capacitacion_stConvocatoriasCursosSedesAulas { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }

        /// <summary>
        /// Runs in two stages. The database selects four columns ordered by Nombre descending,
        /// ToList brings them into memory, and a second Select builds NombreCompleto with LINQ to
        /// Objects. For example, Nombre "Ana", ApellidoPaterno "Ruiz" and a null ApellidoMaterno
        /// give "Ana Ruiz ", because a null string concatenates as empty.
        /// </summary>
        public static IEnumerable ObtenKardex()
        {

            var catalogos = new bdNovaEntities();

            // The final Select is deferred. Enumerating the result twice repeats only the
            // in-memory string building, not the database query.
            return catalogos.Kardex_ctDatosPersonales.Select(h => new { h.IdKardex, h.Nombre, h.ApellidoPaterno, h.ApellidoMaterno }).OrderByDescending(x => x.Nombre).ToList().Select(h => new { h.IdKardex, NombreCompleto = h.Nombre + " " + h.ApellidoPaterno + " " + h.ApellidoMaterno });


        }
    }


    [MetadataType(typeof(Capacitacion_ctCursoMetaData))]
    public class Capacitacion_ctCurso
    {
        public Capacitacion_ctCurso()
        {
            this.Capacitacion_stConvocatoriasCursos = new HashSet<Capacitacion_stConvocatoriasCursos>();
            this.Kardex_stTrabajadorFormacionAcademica = new HashSet<Kardex_stTrabajadorFormacionAcademica>();
        }

        public short IdCurso { get; set; }
        public string Curso { get; set; }
        public bool EsConferencia { get; set; }

        public virtual ICollection<Capacitacion_stConvocatoriasCursos> Capacitacion_stConvocatoriasCursos { get; set; }
        public virtual ICollection<Kardex_stTrabajadorFormacionAcademica> Kardex_stTrabajadorFormacionAcademica { get; set; }

        /// <summary>
        /// Returns every area row unsorted from bdNovaEntities.
        /// Capacitacion_PersonalPermitidoAreaConocimiento.getAreaConocimiento instead reads
        /// ctAreaConocimiento from bdAriesEntities and sorts it by Nombre.
        /// </summary>
        public static List<Capacitacion_ctAreaConocimiento> ObtenAreasConocimiento()
        {

            var catalogos = new bdNovaEntities();

            return catalogos.Capacitacion_ctAreaConocimiento.ToList();


        }
    }

    [MetadataType(typeof(Capacitacion_ctEmpresaMetaData))]
    public class Capacitacion_ctEmpresa
    {
        public Capacitacion_ctEmpresa()
        {
            this.Capacitacion_ctInstructores = new HashSet<Capacitacion_ctInstructores>();
            this.Kardex_stTrabajadorFormacionAcademica = new HashSet<Kardex_stTrabajadorFormacionAcademica>();
        }

        public short IdEmpresa { get; set; }
        public string Empresa { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Contacto { get; set; }
        public string CorreoElectronico { get; set; }
        public string RFC { get; set; }
        public int CodigoPostal { get; set; }
        public string ActividadPreponderante { get; set; }
        public string Estado { get; set; }
        public string Ciudad { get; set; }

        /// <summary>
        /// Instructors point back here through their IdEmpresa.
        /// </summary>
        public virtual ICollection<Capacitacion_ctInstructores> Capacitacion_ctInstructores { get; set; }
        public virtual ICollection<Kardex_stTrabajadorFormacionAcademica> Kardex_stTrabajadorFormacionAcademica { get; set; }
    }

    [MetadataType(typeof(Capacitacion_ctInstructoresMetaData))]
    public class Capacitacion_ctInstructores
    {
        public Capacitacion_ctInstructores()
        {
            this.Capacitacion_stConvocatoriasCursosSedesAulas = new HashSet<Capacitacion_stConvocatoriasCursosSedesAulas>();
            // Capacitacion_stConvocatoriasCursosSedesAulas has two distinct relationships to
            // instructors, so each needs its own set.
            this.Capacitacion_stConvocatoriasCursosSedesAulas1 = new HashSet<Capacitacion_stConvocatoriasCursosSedesAulas>();
            this.Capacitacion_stIncidenciasParticipantes = new HashSet<Capacitacion_stIncidenciasParticipantes>();
        }

        public short IdInstructor { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Sexo { get; set; }
        /// <summary>
        /// Foreign key to Capacitacion_ctEmpresa. getEmpresas lists the possible values.
        /// </summary>
        public short IdEmpresa { get; set; }
        public string CorreoElectronico { get; set; }

        public virtual Capacitacion_ctEmpresa Capacitacion_ctEmpresa { get; set; }
        public virtual ICollection<Capacitacion_stConvocatoriasCursosSedesAulas> Capacitacion_stConvocatoriasCursosSedesAulas { get; set; }
        public virtual ICollection<Capacitacion_stConvocatoriasCursosSedesAulas> Capacitacion_stConvocatoriasCursosSedesAulas1 { get; set; }
        public virtual ICollection<Capacitacion_stIncidenciasParticipantes> Capacitacion_stIncidenciasParticipantes { get; set; }

        /// <summary>
        /// Returns whole empresa entities sorted by Empresa ascending, not a projection.
        /// </summary>
        public static IEnumerable getEmpresas()
        {
            var catalogos = new bdNovaEntities();

            return  catalogos.Capacitacion_ctEmpresa.OrderBy(r => r.Empresa).ToList();
        }

        /// <summary>
        /// Builds two fixed items whose Text and Value are identical. The posted value is therefore
        /// the same word that is shown, and it is the string stored in Sexo.
        /// </summary>
        public static IEnumerable getSexo()
        {
            List<SelectListItem> catalogos = new List<SelectListItem>();
            catalogos.Add(new SelectListItem { Text = "Hombre", Value = "Hombre" });
            catalogos.Add(new SelectListItem { Text = "Mujer", Value = "Mujer" });

            return catalogos.ToList();
        }
    }

    [MetadataType(typeof(Capacitacion_ctSedeMetaData))]
    public class Capacitacion_ctSede
    {
        public Capacitacion_ctSede()
        {
            this.Capacitacion_stAulaSede = new HashSet<Capacitacion_stAulaSede>();
        }

        public short IdSede { get; set; }
        public string Sede { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Coordenadas { get; set; }

        public virtual ICollection<Capacitacion_stAulaSede> Capacitacion_stAulaSede { get; set; }
    }

    #region Convocatorias
    /// <summary>
    /// Unlike the entities above, it has no MetadataType attribute and no navigation properties. It
    /// carries only three ids and a Mensaje text.
    /// </summary>
    public class Capacitacion_PersonalExcluidoConvocactoriaCursos
    {
        public int IdConvenioLaboralTrabajadorCategoriaConvocatoriaCursos { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public string Mensaje { get; set; }
    }
    #endregion


    #region Convocatorias

    /// <summary>
    /// Links one convocatoria-curso to one area de conocimiento. Besides the parent navigation, it
    /// has two navigation properties of its own type.
    /// </summary>
    public class Capacitacion_PersonalPermitidoAreaConocimiento
    {
        public int IdPersonalPermitidoAreaConocimiento { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public short IdAreaConocimiento { get; set; }

        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
        public virtual Capacitacion_PersonalPermitidoAreaConocimiento Capacitacion_PersonalPermitidoAreaConocimiento1 { get; set; }
        public virtual Capacitacion_PersonalPermitidoAreaConocimiento Capacitacion_PersonalPermitidoAreaConocimiento2 { get; set; }

        /// <summary>
        /// Reads from bdAriesEntities, not bdNovaEntities, so the IdAreaConocimiento stored here
        /// refers to that context's ctAreaConocimiento rows.
        /// </summary>
        public static IEnumerable getAreaConocimiento()
        {
            var catalogos = new bdAriesEntities();

            return catalogos.ctAreaConocimiento.OrderBy(r => r.Nombre).ToList();
        }

        /// <summary>
        /// Full relación laboral rows sorted alphabetically, from a new bdNovaEntities context.
        /// </summary>
        public static IEnumerable getRelacionLaboral()
        {
            var catalogos = new bdNovaEntities();

            return catalogos.Catalogos_ctRelacionLaboral.OrderBy(r => r.RelacionLaboral).ToList();
        }

        public static IEnumerable getEstructuraOrganica()
        {
            var catalogos = new bdNovaEntities();

            return catalogos.Catalogos_ctEstructuraOrganica.OrderBy(r => r.EstructuraOrganica).ToList();
        }

        /// <summary>
        /// Ordering on the parent convocatoria's FechaInicioConvocatoria goes through the
        /// navigation property, so it happens in the database query and puts the most recent start
        /// dates first.
        /// </summary>
        public static IEnumerable getConvocatorias()
        {
            var catalogos = new bdNovaEntities();

            return catalogos.Capacitacion_stConvocatoriasCursos.OrderByDescending(y => y.Capacitacion_stConvocatoria.FechaInicioConvocatoria).ToList();
        }

    }

    /// <summary>
    /// This class and the classes after it share one pattern: a row key, the IdConvocatoriaCursos
    /// it belongs to and, except here, one extra id naming what that convocatoria permits.
    /// </summary>
    public class Capacitacion_PersonalPermitidoAsesoria
    {
        public int IdPersonalPermitidoAsesoria { get; set; }
        public int IdConvocatoriaCursos { get; set; }

        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
    }

    public class Capacitacion_PersonalPermitidoAsignatura
    {
        public int IdPersonalPermitidoAsignatura { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public int IdAsignatura { get; set; }

        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
    }

    public class Capacitacion_PersonalPermitidoAsignaturaComplementaria
    {
        public int IdPersonalPermitidoAsignaturaComplementaria { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public int IdAsignaturaComplementaria { get; set; }

        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }
    }

    public class Capacitacion_PersonalPermitidoCarrera
    {
        public int IdPersonalPermitidoCarrera { get; set; }
        public int IdConvocatoriaCursos { get; set; }
        public short IdCarrera { get; set; }

        public virtual Capacitacion_stConvocatoriasCursos Capacitacion_stConvocatoriasCursos { get; set; }

        /// <summary>
        /// Keeps only carreras with IdCarrera above zero, so a row with IdCarrera 0 or a negative
        /// id is left out, and sorts the rest by Nombre.
        /// </summary>
        public static IEnumerable getCarrera()
        {
            var catalogos = new bdAriesEntities();

            return catalogos.ctCarrera.Where(t => t.IdCarrera > 0).OrderBy(r => r.Nombre).ToList();
        }

    }

    #endregion
     
    #endregion
}

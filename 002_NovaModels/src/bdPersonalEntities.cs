/*
 * Exposes the database-first Entity Framework context for personnel data, with one DbSet per
 * mapped entity and the connection and model taken from the configuration entry named
 * bdPersonalEntities. Callers create an instance, query or add through the sets, then call the
 * inherited SaveChanges, and the context tracks loaded entities until it is disposed. Code First
 * model building is blocked, so the mapping must come from model metadata in the connection
 * string.
 */
namespace Nova.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class bdPersonalEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF look the string up in the application config, and if no such
        /// entry exists, construction fails instead of falling back to a database chosen by
        /// convention.
        /// </summary>
        public bdPersonalEntities()
            : base("name=bdPersonalEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it must build the model from code, so a plain connection
            // string without model metadata fails at first use instead of producing an inferred
            // schema.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// The sets are virtual so that tests or proxies can override them, and DbContext assigns
        /// each one when the context is constructed, since this class never does.
        /// </summary>
        public virtual DbSet<ctCampoFormacionAcademica> ctCampoFormacionAcademica { get; set; }
        public virtual DbSet<ctEstatus> ctEstatus { get; set; }
        public virtual DbSet<ctIESFormadoraProfordems> ctIESFormadoraProfordems { get; set; }
        public virtual DbSet<ctIESFormadoraProfordir> ctIESFormadoraProfordir { get; set; }
        public virtual DbSet<ctPersonal> ctPersonal { get; set; }
        public virtual DbSet<ctPersonalArea> ctPersonalArea { get; set; }
        public virtual DbSet<ctPersonalAreaConocimiento> ctPersonalAreaConocimiento { get; set; }
        public virtual DbSet<ctPersonalCarrera> ctPersonalCarrera { get; set; }
        public virtual DbSet<ctPersonalCarreraGenerica> ctPersonalCarreraGenerica { get; set; }
        public virtual DbSet<ctPersonalCategoria> ctPersonalCategoria { get; set; }
        public virtual DbSet<ctPersonalDocumentoAval> ctPersonalDocumentoAval { get; set; }
        public virtual DbSet<ctPersonalFuncion> ctPersonalFuncion { get; set; }
        public virtual DbSet<ctPersonalInstitucion> ctPersonalInstitucion { get; set; }
        public virtual DbSet<ctPersonalJornada> ctPersonalJornada { get; set; }
        public virtual DbSet<ctPersonalNivelEstudio> ctPersonalNivelEstudio { get; set; }
        public virtual DbSet<ctPersonalPuesto> ctPersonalPuesto { get; set; }
        public virtual DbSet<ctPersonalSituacionAcademica> ctPersonalSituacionAcademica { get; set; }
        public virtual DbSet<ctPersonalStatus> ctPersonalStatus { get; set; }
        public virtual DbSet<ctPersonalStatusGrupal> ctPersonalStatusGrupal { get; set; }
        public virtual DbSet<ctPersonalTipoContrato> ctPersonalTipoContrato { get; set; }
        public virtual DbSet<ctSimbolosEspeciales> ctSimbolosEspeciales { get; set; }
        public virtual DbSet<ctSituacionProfordems> ctSituacionProfordems { get; set; }
        public virtual DbSet<ctSituacionProfordir> ctSituacionProfordir { get; set; }
        public virtual DbSet<stPersonalActualizaciones> stPersonalActualizaciones { get; set; }
        public virtual DbSet<stPersonalAsistencia> stPersonalAsistencia { get; set; }
        public virtual DbSet<stPersonalCertificaciones> stPersonalCertificaciones { get; set; }
        public virtual DbSet<stPersonalCiclo> stPersonalCiclo { get; set; }
        public virtual DbSet<stPersonalCompetencia> stPersonalCompetencia { get; set; }
        public virtual DbSet<stPersonalContratos> stPersonalContratos { get; set; }
        public virtual DbSet<stPersonalEvaluaciones> stPersonalEvaluaciones { get; set; }
        public virtual DbSet<stPersonalFormacionAcademica> stPersonalFormacionAcademica { get; set; }
        public virtual DbSet<stPersonalSeguimiento> stPersonalSeguimiento { get; set; }
        public virtual DbSet<stProfordems> stProfordems { get; set; }
        public virtual DbSet<stProfordir> stProfordir { get; set; }
        /// <summary>
        /// stPersonalAreas comes after stProfordir instead of following alphabetical order, and the
        /// order of declaration has no effect on mapping.
        /// </summary>
        public virtual DbSet<stPersonalAreas> stPersonalAreas { get; set; }
        public virtual DbSet<stUsuariosPersonal> stUsuariosPersonal { get; set; }
    }
}

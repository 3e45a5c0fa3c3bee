using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Seguridad
{
    /// <summary>
    /// Contexto de la base de seguridad (database-first): el modelo viene de los metadatos de la
    /// cadena de conexión "bdSeguridad".
    /// </summary>
    public class bdSeguridad : DbContext
    {
        public bdSeguridad()
            : base("name=bdSeguridad")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual DbSet<ControladorAccionUsuarioKardexExcluido> ControladorAccionUsuarioKardexExcluido { get; set; }
    }
}

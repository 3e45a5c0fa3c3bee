using System.Data.Entity;
using System.Linq;
using System.Web;
using Nova.Models;
using Xunit;

namespace Nova.Tests
{
    /// <summary>
    /// Cada contexto carga su modelo (metadatos incrustados que nombra la cadena de conexión) y EF
    /// traduce a SQL la consulta de un trabajo sin abrir la conexión.
    /// </summary>
    public class ModeloEfTests
    {
        public ModeloEfTests()
        {
            // Bajo Mono la configuración de EF no se lee con un HttpContext a medias de otra prueba.
            Contexto.SinPeticion();
        }

        [Fact]
        public void AriesBuscaElCertificadoPorFolio()
        {
            // MiCertificadoController.Folio
            var ctx = new bdAriesEntities();
            var id = "A123";
            var sql = ctx.Certificacion_stCertificadoAlumno.Where(x => x.Folio == id).ToString();

            Assert.Contains("FROM [dbo].[Certificacion_stCertificadoAlumno] AS [Extent1]", sql);
            Assert.Contains("WHERE ([Extent1].[Folio] = @p__linq__0)", sql);
        }

        [Fact]
        public void NovaBuscaLaAsignacionDeGrupoYLosAccesos()
        {
            // RolAplicacionController.EliminarCategoria e Index
            var bd = new bdNovaEntities();
            short idgr = 2, idcat = 5;
            var sql = bd.GrupoRolAplicacionCategoria.Where(f => f.IdGrupo == idgr && f.IdCategoria == idcat).ToString();

            Assert.Contains("FROM [dbo].[GrupoRolAplicacionCategoria] AS [Extent1]", sql);
            Assert.Contains("([Extent1].[IdGrupo] = @p__linq__0) AND ([Extent1].[IdCategoria] = @p__linq__1)", sql);

            // Las navegaciones del índice: la columna Aplicacion es la propiedad Aplicacion1.
            sql = bd.AccesoRolAplicacion.OrderBy(item => new { item.RolAplicacion.Aplicacion.Aplicacion1, item.RolAplicacion.Rol.Rol1 }).ToString();
            Assert.Contains("LEFT OUTER JOIN [dbo].[RolAplicacion] AS [Extent2] ON [Extent1].[IdRolAplicacion] = [Extent2].[IdRolAplicacion]", sql);
            Assert.Contains("ORDER BY [Extent3].[Aplicacion] ASC, [Extent4].[Rol] ASC", sql);
        }

        [Fact]
        public void SeguridadBuscaElConvenioDelUsuario()
        {
            // Identidad.Usuario: el último convenio del usuario, y lo que se recorre de él (nombre del trabajador)
            var ctx = new Seguridad.bdSeguridad();
            var id = 10;
            var consulta = ctx.Convenios_stConvenioLaboralTrabajadorCategoria.Where(x => x.IdConvenioLaboralTrabajadorCategoria == id);
            var sql = consulta.ToString();

            Assert.Contains("FROM [dbo].[Convenios_stConvenioLaboralTrabajadorCategoria] AS [Extent1]", sql);
            Assert.Contains("WHERE [Extent1].[IdConvenioLaboralTrabajadorCategoria] = @p__linq__0", sql);
            Assert.Contains("[dbo].[Kardex_ctDatosPersonales]", consulta.Include("Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales").ToString());
        }

        [Fact]
        public void PersonalLeeElCatalogoDePersonal()
        {
            // HorariosAlumnos: carga ctPersonal de bdPersonal
            var sql = new bdPersonalEntities().ctPersonal.ToString();

            Assert.Contains("FROM [dbo].[ctPersonal] AS [Extent1]", sql);
        }
    }
}

using System.Linq;
using Dapper;
using Nova.Libraries;

namespace Nova.Models
{
    /// <summary>
    /// Papel del usuario firmado en el POA. El calendario filtra sus indicadores según setRol:
    /// "Administrador" ve todo, "Responsable" (mando medio) los de su área y "Usuario" los suyos.
    /// </summary>
    public class PoaMir
    {
        public string setRol()
        {
            if (EsAdministrador()) return "Administrador";
            if (PoaCalendario.EsMandoMedio()) return "Responsable";
            return "Usuario";
        }

        /// <summary>
        /// El rol de administrador que ya revisa MstSeguridadRoles.
        /// </summary>
        public bool EsAdministrador()
        {
            return MstRolView.GetEsAdministrador();
        }

        /// <summary>
        /// Verdadero si el usuario es responsable de algún indicador de un MIR del año.
        /// </summary>
        public bool TieneIndicadoresAsignados(int anio)
        {
            int idUsuario = Seguridad.Identidad.Usuario().IdConvenioLaboralTrabajadorCategoria;
            var dapper = new DapperQuery("bdNovaEntities");
            int total = dapper.connection.ExecuteScalar<int>("select count(j.IdIndicadores) from Poa_Indicadores j\r\n" +
                "  inner join Poa_Mir b on b.IdMir = j.IdMir\r\n" +
                "  where b.AñoMir = @anio and j.IdConvenioLaboralTrabajadorCategoria = @idUsuario", new { anio, idUsuario });
            dapper.Close();
            return total > 0;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Dapper;
using Seguridad;

namespace Nova.Models
{
    /// <summary>
    /// Group names compared against Grupo.Grupo1 when assigning roles; a change here must match the
    /// stored names.
    /// </summary>
    public static class TiposGrupoRol
    {
        public static string GAdministradorPoa { get => "GAdministradorPoa"; }

        public static string GUsuarioPoa { get => "GUsuarioPoa"; }

        public static string GResponsablePoa { get => "GResponsablePoa"; }
    }

    public class AltaUsuarioRol
    {
        /// <summary>
        /// Gives the new user the group named by rol and, if the active user has exactly one
        /// project tree row, removes the same group from the active user. Returns false only when
        /// the new user has no UsuarioKardex row.
        /// </summary>
        public bool AltaGrupoUsuarioRol(int idUsuarioActivo, int idNuevoUsuario, string rol, bdNovaEntities basedatos)
        {
            DapperQuery dpq = new DapperQuery("bdNovaEntities");

            string SqlUsuarioKardex = " select a.IdUsuarioKardex from UsuarioKardex a\r\n            inner join Kardex_ctTrabajador b on a.IdKardex = b.IdKardex\r\n            inner join Convenios_stConvenioLaboralTrabajador c on b.IdTrabajador = c.IdTrabajador\r\n            inner join Convenios_stConvenioLaboralTrabajadorCategoria d on c.IdConvenioLaboralTrabajador = d.IdConvenioLaboralTrabajador\r\n            where IdConvenioLaboralTrabajadorCategoria = " + idNuevoUsuario.ToString();

            string SqlUsuarioKardexActivo = " select a.IdUsuarioKardex from UsuarioKardex a\r\n            inner join Kardex_ctTrabajador b on a.IdKardex = b.IdKardex\r\n            inner join Convenios_stConvenioLaboralTrabajador c on b.IdTrabajador = c.IdTrabajador\r\n            inner join Convenios_stConvenioLaboralTrabajadorCategoria d on c.IdConvenioLaboralTrabajador = d.IdConvenioLaboralTrabajador\r\n            where IdConvenioLaboralTrabajadorCategoria = " + idUsuarioActivo.ToString();

            // ExecuteScalar returns 0 when no row matches, which is why 0 means the user was not
            // found.
            int idUsuarioKardex = dpq.connection.ExecuteScalar<int>(SqlUsuarioKardex);
            dpq.Close();
            if (idUsuarioKardex == 0)
            {
                return false;
            }
            else
            {
                //Checamos que el usuario no tenga ya asignado ese grupo
                SqlUsuarioKardex = "select b.* from GrupoRolAplicacionUsuarioKardex a\r\n                    inner join UsuarioKardex b on a.IdUsuarioKardex = b.IdUsuarioKardex\r\n                    inner join GrupoRolAplicacion c on a.IdGrupo = c.IdGrupo\r\n                    inner join Grupo d on c.IdGrupo = d.IdGrupo\r\n                    where a.IdUsuarioKardex=" + idUsuarioKardex.ToString() + " and d.Grupo=@rol";

                // Only the group name is passed as a parameter; the ids are concatenated, which is
                // acceptable only because they are ints.
                IEnumerable<UsuarioKardex> ResultadoUsuarioKardex = dpq.connection.Query<UsuarioKardex>(SqlUsuarioKardex, new { rol });
                dpq.Close();
                // Skips the insert when the user already holds the group, so calling this twice
                // adds no duplicate.
                if (ResultadoUsuarioKardex.Count() == 0)
                {
                    try
                    {
                        //Asignamos grupo al usuario de categoria
                        Nova.Models.GrupoRolAplicacionUsuarioKardex usuariokardex = new Nova.Models.GrupoRolAplicacionUsuarioKardex();
                        // FirstOrDefault returns null for an unknown group name, and reading
                        // IdGrupo then throws, which the catch below passes on to the caller.
                        usuariokardex.IdGrupo = basedatos.Grupo.Where(g => g.Grupo1 == rol).FirstOrDefault().IdGrupo;
                        usuariokardex.IdUsuarioKardex = idUsuarioKardex;

                        basedatos.GrupoRolAplicacionUsuarioKardex.Add(usuariokardex);

                        // The approver role is dropped only when the active user has exactly one
                        // project tree row; zero or several leave it in place.
                        if (basedatos.Poa_ProyectoArbol.Where(t => t.IdConvenioLaboralTrabajadorCategoria == idUsuarioActivo).Count() == 1)
                        {
                            int UsuarioKardexActivo = dpq.connection.ExecuteScalar<int>(SqlUsuarioKardexActivo);

                            //ELiminamos autorizador a quien solicita la alta
                            Nova.Models.GrupoRolAplicacionUsuarioKardex tobeDeleted = new Nova.Models.GrupoRolAplicacionUsuarioKardex();

                            // SingleOrDefault throws if the active user holds the group twice, and
                            // that exception is passed on too.
                            tobeDeleted = basedatos.GrupoRolAplicacionUsuarioKardex.Where(t => t.IdGrupo == usuariokardex.IdGrupo && t.IdUsuarioKardex == UsuarioKardexActivo).SingleOrDefault();

                            if (tobeDeleted != null)
                                basedatos.GrupoRolAplicacionUsuarioKardex.Remove(tobeDeleted);
                        }

                    }
                    catch (Exception ex)
                    {
                        // The message is kept in a local and the exception is rethrown to the
                        // caller.
                        string mensaje = ex.GetOriginalException().Message;
                        throw;
                    }
                    // Runs only when no exception was raised above.
                    basedatos.SaveChanges();
                }

                // Returns true also when the group was already assigned.
                return true;
            }
        }
    }
}

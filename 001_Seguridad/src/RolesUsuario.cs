/*
 * Loads every menu and permission row the security module uses, once per process and again on
 * Reset, and keeps the rows in public lists on one shared instance. setRolesUsuario opens a
 * DapperQuery connection and fills the lists in order: current agreements per kardex,
 * user-to-kardex rows, excluded controller-action ids, the ungrouped access catalogue, then one
 * list per kind of group assignment. Instance creates the object lazily under a lock and the
 * private constructor runs the load, so the first caller waits for every query. All grant queries
 * return the same column shape, mapped onto MenuItem.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using Dapper;

namespace Seguridad
{
    public sealed class RolesUsuario
    {
        /// <summary>
        /// Volatile, so a thread reading Instance outside the lock sees the reference only after
        /// the building thread has assigned it.
        /// </summary>
        private static volatile RolesUsuario instance;
        /// <summary>
        /// Guards creation only; Reset does not take this lock.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Static, so one context is created when the class is first used and reused by every load,
        /// including each Reset.
        /// </summary>
        private static bdSeguridad dbNova = new bdSeguridad();
        /// <summary>
        /// RolesAll and RolesSuperUsuario are filled from the same ungrouped query, so they start
        /// with identical content.
        /// </summary>
        public List<MenuItem> RolesAll;
        public List<MenuItem> RolesSuperUsuario;
        /// <summary>
        /// Each of these lists holds the grants that come through one kind of group assignment.
        /// IdTipo carries the id of that assignment's target: a category, structure,
        /// classification, agreement, relation or user-kardex link.
        /// </summary>
        public List<MenuItem> RolesUsuarioCategoria;
        public List<MenuItem> RolesUsuarioEstructuraOrganica;
        public List<MenuItem> RolesUsuarioClasificacionLaboral;
        public List<MenuItem> RolesUsuarioConvenioLaboral;
        public List<MenuItem> RolesUsuarioRelacionLaboral;
        public List<MenuItem> RolesUsuarioKardex;
        /// <summary>
        /// One row per user linked to a kardex, with the user name trimmed and lower-cased.
        /// </summary>
        public List<Kardex> KardexUsuario;
        /// <summary>
        /// Agreements in force today, newest start first; one kardex can appear several times.
        /// </summary>
        public List<ConvenioLaboralTrabajadorCategoriaValido> ConveniosUsuarios;
        /// <summary>
        /// Ids are stored as strings, so id 15 becomes "15" and a lookup must compare against that
        /// string form.
        /// </summary>
        public string[] idcontroladoraccionexcluidos;

        /// <summary>
        /// Replaces every list from the database, assigning each field as soon as its query
        /// finishes rather than swapping all fields together. If a query throws during a Reset,
        /// fields assigned before it hold new data and the rest keep their old lists.
        /// </summary>
        private void setRolesUsuario()
        {
            // Opens the connection at once; that one open connection serves every Dapper query
            // below.
            var dp = new DapperQuery("bdSeguridad");

            // Keeps agreements that started on or before today and end today, later, or never.
            // Dates are compared without time of day, so an agreement ending today still counts
            // and one that ended yesterday does not. The inner join drops agreements with no
            // matching row in vwDatosAspirantesTrabajadores.
            var sqlConvenios = @"SELECT c.IdKardex, a.IdConvenioLaboralTrabajadorCategoria, a.FechaTermino 
FROM Convenios_stConvenioLaboralTrabajadorCategoria a
INNER JOIN vwDatosAspirantesTrabajadores c ON c.IdConvenioLaboralTrabajadorCategoria = a.IdConvenioLaboralTrabajadorCategoria
WHERE a.FechaInicio <= CAST(GETDATE() AS DATE)
  AND (a.FechaTermino >= CAST(GETDATE() AS DATE) OR a.FechaTermino IS NULL)
ORDER BY a.FechaInicio DESC";

            // Dapper maps each column to the ConvenioLaboralTrabajadorCategoriaValido property of
            // the same name; ToList gives the field a list it can hold.
            ConveniosUsuarios = dp.connection.Query<ConvenioLaboralTrabajadorCategoriaValido>(sqlConvenios).ToList();

            // The inner joins keep only users that have both a UsuarioKardex row and personal data
            // for that kardex; EsSuperUsuario and IdUsuarioKardex come from the link row. Nombre
            // is trimmed and lower-cased, so " Admin " is stored as "admin", and a caller matching
            // by name needs the same form.
            var sqlKardex = @"SELECT c.IdKardex,ltrim(rtrim(lower(a.UserName))) Nombre ,b.EsSuperUsuario, b.IdUsuarioKardex FROM AspNetUsers a
            inner join UsuarioKardex b on a.Id = b.Id
            inner join Kardex_ctDatosPersonales c on b.IdKardex=c.IdKardex";
            KardexUsuario = dp.connection.Query<Kardex>(sqlKardex).ToList();


            // Runs through the shared static context instead of the Dapper connection; the query
            // executes when ToArray enumerates it.
            idcontroladoraccionexcluidos = dbNova.ControladorAccionUsuarioKardexExcluido.Select(x => x.IdControladorAccion.ToString()).ToArray();

            // The ungrouped catalogue: every AccesoRolAplicacion row with its controller action,
            // controller, action, role and application, and no group filter. The constant columns
            // (IdTipo -1, empty Grupo, IdRole 0, empty Aplicacion, PrioridadSatelite '0') give it
            // the same columns as the grouped queries below. Inner joins drop any access row whose
            // related rows are missing. Rows come ordered by application id, then menu text.
            var query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName, d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            IdTipo=-1,'' Grupo,0 as IdRole,'' as Aplicacion,'0' as PrioridadSatelite 
            from AccesoRolAplicacion a
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by ap.IdAplicacion,b.TextoMenu";

            // Running the query twice gives two distinct lists of distinct MenuItem objects, so
            // changing an item in one list does not show in the other.
            RolesSuperUsuario = dp.connection.Query<MenuItem>(query).ToList();
            RolesAll = dp.connection.Query<MenuItem>(query).ToList();


            // Grants through organisational-structure groups. Each GrupoRolAplicacionEstructura
            // row ties a group to a structure id, returned as IdTipo, and GrupoRolAplicacion ties
            // the group to access rows. Satellite role and application are left-joined by group
            // name, so a group with no Satelites_ctRole match still yields rows, with null Grupo,
            // IdRole and Aplicacion. PrioridadSatelite is '2', returned as a string. Sorting by
            // IdTipo first keeps all rows for one structure together.
            query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName,d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            grac.IdEstructuraOrganica IdTipo,vv.Grupo,vv.IdRole,zz.Nombre as Aplicacion,'2' as PrioridadSatelite 
            from GrupoRolAplicacionEstructura grac
            inner join GrupoRolAplicacion gra on grac.IdGrupo = gra.IdGrupo
            inner join AccesoRolAplicacion a on gra.IdAccesoRolAplicacion = a.IdAccesoRolAplicacion
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Grupo gp on gra.IdGrupo = gp.IdGrupo
            left join Satelites_ctRole vv on vv.Grupo=gp.Grupo
            left join Satelites_ctAplicacion zz on zz.IdAplicacion=vv.IdAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by IdTipo,ap.IdAplicacion, b.IdControlador,b.TextoMenu,b.IdPadre";

            // One MenuItem per combination of structure assignment, access row and matching
            // satellite role, so two satellite roles with the same group name give each access row
            // twice.
            RolesUsuarioEstructuraOrganica = dp.connection.Query<MenuItem>(query).ToList();

            // Same shape as the structure query, driven by GrupoRolAplicacionClasificacionLaboral,
            // with the classification id as IdTipo and PrioridadSatelite '4'.
            query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName,d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            grac.IdClasificacionLaboral IdTipo,vv.Grupo,vv.IdRole,zz.Nombre as Aplicacion,'4' as PrioridadSatelite 
            from GrupoRolAplicacionClasificacionLaboral grac
            inner join GrupoRolAplicacion gra on grac.IdGrupo = gra.IdGrupo
            inner join AccesoRolAplicacion a on gra.IdAccesoRolAplicacion = a.IdAccesoRolAplicacion
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Grupo gp on gra.IdGrupo = gp.IdGrupo
            left join Satelites_ctRole vv on vv.Grupo=gp.Grupo
            left join Satelites_ctAplicacion zz on zz.IdAplicacion=vv.IdAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by IdTipo,ap.IdAplicacion, b.IdControlador,b.TextoMenu,b.IdPadre";

            RolesUsuarioClasificacionLaboral = dp.connection.Query<MenuItem>(query).ToList();

            // Same shape again, driven by GrupoRolAplicacionCategoria, with the category id as
            // IdTipo and PrioridadSatelite '3'.
            query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName,d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            grac.IdCategoria IdTipo,vv.Grupo,vv.IdRole,zz.Nombre as Aplicacion,'3' as PrioridadSatelite 
            from GrupoRolAplicacionCategoria grac
            inner join GrupoRolAplicacion gra on grac.IdGrupo = gra.IdGrupo
            inner join AccesoRolAplicacion a on gra.IdAccesoRolAplicacion = a.IdAccesoRolAplicacion
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Grupo gp on gra.IdGrupo = gp.IdGrupo
            left join Satelites_ctRole vv on vv.Grupo=gp.Grupo
            left join Satelites_ctAplicacion zz on zz.IdAplicacion=vv.IdAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by IdTipo,ap.IdAplicacion, b.IdControlador,b.TextoMenu,b.IdPadre";

            RolesUsuarioCategoria = dp.connection.Query<MenuItem>(query).ToList();


            // Same shape, driven by GrupoRolAplicacionConvenioLaboral, with the agreement id as
            // IdTipo and PrioridadSatelite '6'.
            query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName,d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            grac.IdConvenioLaboral IdTipo,vv.Grupo,vv.IdRole,zz.Nombre as Aplicacion,'6' as PrioridadSatelite 
            from GrupoRolAplicacionConvenioLaboral grac
            inner join GrupoRolAplicacion gra on grac.IdGrupo = gra.IdGrupo
            inner join AccesoRolAplicacion a on gra.IdAccesoRolAplicacion = a.IdAccesoRolAplicacion
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Grupo gp on gra.IdGrupo = gp.IdGrupo
            left join Satelites_ctRole vv on vv.Grupo=gp.Grupo
            left join Satelites_ctAplicacion zz on zz.IdAplicacion=vv.IdAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by IdTipo,ap.IdAplicacion, b.IdControlador,b.TextoMenu,b.IdPadre";

            RolesUsuarioConvenioLaboral = dp.connection.Query<MenuItem>(query).ToList();

            // Same shape, driven by GrupoRolAplicacionRelacionLaboral, with the relation id as
            // IdTipo and PrioridadSatelite '5'.
            query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName,d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            grac.IdRelacionLaboral IdTipo,vv.Grupo,vv.IdRole,zz.Nombre as Aplicacion,'5' as PrioridadSatelite 
            from GrupoRolAplicacionRelacionLaboral grac
            inner join GrupoRolAplicacion gra on grac.IdGrupo = gra.IdGrupo
            inner join AccesoRolAplicacion a on gra.IdAccesoRolAplicacion = a.IdAccesoRolAplicacion
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Grupo gp on gra.IdGrupo = gp.IdGrupo
            left join Satelites_ctRole vv on vv.Grupo=gp.Grupo
            left join Satelites_ctAplicacion zz on zz.IdAplicacion=vv.IdAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by IdTipo,ap.IdAplicacion, b.IdControlador,b.TextoMenu,b.IdPadre";

            RolesUsuarioRelacionLaboral = dp.connection.Query<MenuItem>(query).ToList();

            // Same shape, driven by GrupoRolAplicacionUsuarioKardex, with IdUsuarioKardex as
            // IdTipo and PrioridadSatelite '1'.
            query = @"select  b.IdPadre ParentId,b.EsVigente,b.EsMenu,ac.Accion ActionName,co.Controlador ControllerName,d.Rol as RoleName,
            ap.Aplicacion  ApplicationName,CASE b.TextoMenu WHEN null THEN 'Null' ELSE b.TextoMenu END AS LinkText,
            CASE b.CssClass WHEN null THEN 'Null' ELSE b.CssClass END AS CssClass,b.IdControladorAccion IdControladorAccion,
            CASE ap.CssAplicacion WHEN null THEN 'Null' ELSE ap.CssAplicacion END AS CssAplicacion,
            CASE b.Etiquetas WHEN null THEN 'Null' ELSE b.Etiquetas  END AS Etiquetas,
            CASE b.AyudaTema WHEN null THEN 'Null' ELSE b.AyudaTema  END AS AyudaTema,
            CASE b.AyudaTexto WHEN null THEN 'Null' ELSE b.AyudaTexto  END AS AyudaTexto,
            grac.IdUsuarioKardex IdTipo,vv.Grupo,vv.IdRole,zz.Nombre as Aplicacion,'1' as PrioridadSatelite 
            from GrupoRolAplicacionUsuarioKardex grac
            inner join GrupoRolAplicacion gra on grac.IdGrupo = gra.IdGrupo
            inner join AccesoRolAplicacion a on gra.IdAccesoRolAplicacion = a.IdAccesoRolAplicacion
            inner join ControladorAccion b on  a.IdControladorAccion =b.IdControladorAccion
            inner join RolAplicacion c on a.IdRolAplicacion = c.IdRolAplicacion
            inner join Grupo gp on gra.IdGrupo = gp.IdGrupo
            left join Satelites_ctRole vv on vv.Grupo=gp.Grupo
            left join Satelites_ctAplicacion zz on zz.IdAplicacion=vv.IdAplicacion
            inner join Rol d on c.IdRol = d.IdRol
            inner join Aplicacion ap on  c.IdAplicacion = ap.IdAplicacion
            inner join Controlador co on b.IdControlador = co.IdControlador
            inner join Accion ac on b.IdAccion = ac.IdAccion
            order by IdTipo,ap.IdAplicacion, b.IdControlador,b.TextoMenu,b.IdPadre";

            RolesUsuarioKardex = dp.connection.Query<MenuItem>(query).ToList();
        }

        /// <summary>
        /// Private, so Instance is the only creator; construction runs the whole load, and any
        /// query failure propagates out of Instance.
        /// </summary>
        RolesUsuario()
        {
            setRolesUsuario();
        }

        /// <summary>
        /// Reloads the object held in instance, which is this same object because Instance is its
        /// only creator. It runs without syncRoot, so a thread reading the lists meanwhile may see
        /// some refreshed and some old.
        /// </summary>
        public void Reset()
        {
            RolesUsuario.instance.setRolesUsuario();
        }

        /// <summary>
        /// Double-checked creation: the outer check skips the lock once the object exists, and the
        /// inner check stops a thread that waited on the lock from building a second copy. If the
        /// constructor throws, instance stays null and the next read tries the whole load again.
        /// </summary>
        public static RolesUsuario Instance
        {
            get
            {
                if (RolesUsuario.instance == null)
                {
                    lock (syncRoot)
                    {
                        if (RolesUsuario.instance == null)
                            RolesUsuario.instance = new RolesUsuario();
                    }
                }

                return RolesUsuario.instance;
            }
        }
    }
}

/*
 * Lists which workers hold which security groups and by which assignment path. The Usuarios action
 * runs one SQL query that stacks five assignment sources (direct per user, by category, by labor
 * classification, by labor relation, by labor agreement). Each source is joined to worker data and
 * the group name, then the user account table is left-joined to label superuser status. Dapper
 * maps each row onto a UsuarioRoles object by column name, and the list becomes the view's model;
 * Index only renders its view.
 */
using Nova.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Dapper;

namespace Nova.Controllers.AdminSeguridad
{
    /// <summary>
    /// Row shape for the Usuarios query. Every property is a string named after one selected column
    /// alias, which is how Dapper fills it, so renaming a property or an alias leaves that property
    /// null.
    /// </summary>
    public class UsuarioRoles
    {
        public string EstatusTrabajador { get; set; }
        /// <summary>
        /// Holds a label, not a flag: 'Sin Cuenta', 'SuperUsuario' or an empty string, as built by
        /// the query's CASE.
        /// </summary>
        public string EsSuperUsuario { get; set; }
        /// <summary>
        /// Names the assignment path that produced the row, for example 'Por Categoria' or
        /// 'Asignación Directa'.
        /// </summary>
        public string Tipo { get; set; }
        public string IdKardex { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Categoria { get; set; }
        public string UbicacionFisica { get; set; }
        public string ConvenioLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public string ClasificacionLaboral { get; set; }
        public string Grupo { get; set; }
    }
    public class AdminSeguridadController : Controller
    {
        // GET: AdminSeguridad
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Usuarios()
        {
            Libraries.DapperQuery connection = new Libraries.DapperQuery("bdNovaEntities");

            // UNION ALL keeps every row, so a worker reached through two paths, or belonging to
            // two groups, appears once per path and group. EsSuperUsuario is not among q's
            // columns, so it comes from the outer LEFT JOIN to UsuarioKardex: NULL gives 'Sin
            // Cuenta', 1 gives 'SuperUsuario', and any other value gives ''. q.IdKardex is
            // qualified because t also has that column. ORDER BY 3,1 sorts by position: Tipo
            // first, then EstatusTrabajador.
            string query = @"       select EstatusTrabajador, case when EsSuperUsuario is null then 'Sin Cuenta' else case when EsSuperUsuario=1 then 'SuperUsuario' else '' end end as EsSuperUsuario,
Tipo, q.IdKardex,Nombre,ApellidoPaterno,ApellidoMaterno,Categoria,UbicacionFisica,
                ConvenioLaboral,RelacionLaboral,ClasificacionLaboral,
                Grupo
                from(
                select c.EstatusTrabajador, 'Asignación Directa' Tipo, b.IdKardex, c.Nombre, ApellidoPaterno, ApellidoMaterno, Categoria, UbicacionFisica,
                ConvenioLaboral, RelacionLaboral, ClasificacionLaboral,
                Grupo
                  FROM[bdNova2018].[dbo].[GrupoRolAplicacionUsuarioKardex] a
                  inner join UsuarioKardex b on b.IdUsuarioKardex = a.IdUsuarioKardex
                  inner join vwDatosAspirantesTrabajadores c on b.IdKardex = c.IdKardex
                  inner join Grupo d on a.IdGrupo = d.IdGrupo
                union all
                select c.EstatusTrabajador,'Por Categoria' Tipo, c.IdKardex, c.Nombre, ApellidoPaterno, ApellidoMaterno, Categoria, UbicacionFisica,
                ConvenioLaboral, RelacionLaboral, ClasificacionLaboral,
                Grupo
                  FROM GrupoRolAplicacionCategoria a
	                inner join vwDatosAspirantesTrabajadores c on a.IdCategoria = c.IdCategoria
                  inner join Grupo d on a.IdGrupo = d.IdGrupo
                union all
	                select c.EstatusTrabajador,'Por  Clasificacion Laboral' Tipo, c.IdKardex, c.Nombre, ApellidoPaterno, ApellidoMaterno, Categoria, UbicacionFisica,
                ConvenioLaboral, RelacionLaboral, ClasificacionLaboral,
                Grupo
                  FROM GrupoRolAplicacionClasificacionLaboral a
	                inner join vwDatosAspirantesTrabajadores c on a.IdClasificacionLaboral = c.IdClasificacionLaboral
                  inner join Grupo d on a.IdGrupo = d.IdGrupo
		                union all
	                select c.EstatusTrabajador,'Por Relacion Laboral' Tipo, c.IdKardex, c.Nombre, ApellidoPaterno, ApellidoMaterno, Categoria, UbicacionFisica,
                ConvenioLaboral, RelacionLaboral, ClasificacionLaboral,
                Grupo
                  FROM GrupoRolAplicacionRelacionLaboral a
	                inner join vwDatosAspirantesTrabajadores c on a.IdRelacionLaboral = c.IdRelacionLaboral
                  inner join Grupo d on a.IdGrupo = d.IdGrupo

                union all
	                select c.EstatusTrabajador,'Por Convenio Laboral' Tipo, c.IdKardex, c.Nombre, ApellidoPaterno, ApellidoMaterno, Categoria, UbicacionFisica,
                ConvenioLaboral, RelacionLaboral, ClasificacionLaboral,
                Grupo
                  FROM GrupoRolAplicacionConvenioLaboral a
	                inner join vwDatosAspirantesTrabajadores c on a.IdConvenioLaboral = c.IdConvenioLaboral
                  inner join Grupo d on a.IdGrupo = d.IdGrupo

	                ) as q
	                left join UsuarioKardex t on t.IdKardex = q.IdKardex   order by 3,1";
            // The SQL runs with no parameters, and ToList loads all rows before the view renders.
            List<UsuarioRoles> listaUsuariosRoles = connection.connection.Query<UsuarioRoles>(query).ToList();

            // The view receives the rows in the order the SQL returned them.
            return View(listaUsuariosRoles);
        }
    }
}

/*
 * Resolves the signed-in web user to a labor-category record and to the menu actions that user may
 * reach, caching both in the ASP.NET session under "Usuario" and "Roles". Lookups read lists held
 * by the RolesUsuario singleton, while the category row itself is queried from a bdSeguridad
 * context. Usuario has to succeed first: Roles and PermisosSatelites call it, and the role
 * builders read the agreement, position and category chain hanging off the record it returns. For
 * a non-superuser, roles are the union of six lists keyed by IdTipo, filtered by an exclusion list
 * and merged per IdControladorAccion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Dapper;

namespace Seguridad
{
	public class Identidad
	{

		/// <summary>
		/// Nothing in this method touches the "Usuario" or "Roles" session entries.
		/// </summary>
		public static void ResetSingleton()
		{
			RolesUsuario NewRoles = RolesUsuario.Instance;

			NewRoles.Reset();
		}

		/// <summary>
		/// Builds the session user once, in three steps: login name to kardex id, kardex id to the
		/// largest IdConvenioLaboralTrabajadorCategoria, then that row from the database. For
		/// convenio ids 12, 40 and 35 it loads 40. Either lookup failing throws, and then nothing
		/// is cached.
		/// </summary>
		public static Convenios_stConvenioLaboralTrabajadorCategoria Usuario()
		{
			bdSeguridad ctx = new bdSeguridad();
			RolesUsuario SingletonRoles = RolesUsuario.Instance;
			int idKardex = 0;
			int idUltimoIdConvenioLaboralCategoria = 0;

			if (HttpContext.Current.Session["Usuario"] == null)
			{
				string nombre = HttpContext.Current.User.Identity.Name;
				// Case-insensitive match here, as in PermisosSatelites.
				var kardexUsuario = SingletonRoles.KardexUsuario.Where(q => q.Nombre.ToLower() == nombre.ToLower());
				if (kardexUsuario.Count() == 0)
				{
					throw new Exception("El existe relación entre el usuario y kardex");
				}
				else
				{
					idKardex = kardexUsuario.First().IdKardex;
				}

				// Descending order makes First() the largest id; the choice is by id alone, not by
				// any date.
				var conveniosUsuario = SingletonRoles.ConveniosUsuarios.Where(q => q.IdKardex == idKardex).OrderByDescending(r => r.IdConvenioLaboralTrabajadorCategoria);
				if (conveniosUsuario.Count() == 0)
				{
					throw new Exception("El usuario no cuenta con un convenio laboral");
				}
				else
				{
					idUltimoIdConvenioLaboralCategoria = conveniosUsuario.First().IdConvenioLaboralTrabajadorCategoria;
				}
				// FirstOrDefault may store null, in which case the opening check sees null again
				// and the whole lookup reruns on the next call.
				if (HttpContext.Current.Session["Usuario"] == null)
					HttpContext.Current.Session["Usuario"] = ctx.Convenios_stConvenioLaboralTrabajadorCategoria.Where(x => x.IdConvenioLaboralTrabajadorCategoria == idUltimoIdConvenioLaboralCategoria).FirstOrDefault();
			};
			return (Convenios_stConvenioLaboralTrabajadorCategoria)HttpContext.Current.Session["Usuario"];
		}

		/// <summary>
		/// Usuario runs on every call, even when roles are already cached, so its exceptions
		/// surface here too. If ObtenRoles throws, "Roles" stays unset and the build is tried again
		/// next time.
		/// </summary>
		public static List<MenuItem> Roles()
		{
			bdSeguridad ctx = new bdSeguridad();
			Convenios_stConvenioLaboralTrabajadorCategoria convenioLaboralTrabajadorCategoria = Identidad.Usuario();

			if (HttpContext.Current.Session["Roles"] == null)
			{
				HttpContext.Current.Session["Roles"] = ObtenRoles(convenioLaboralTrabajadorCategoria);
			};

			return (List<MenuItem>)HttpContext.Current.Session["Roles"];
		}

		/// <summary>
		/// Answers whether the record may reach controlador and accion, without reading or writing
		/// the session. It repeats the role gathering of ObtenRoles, so a change to one needs the
		/// same change in the other.
		/// </summary>
		public static bool ObtenRolesPorUsuario(Convenios_stConvenioLaboralTrabajadorCategoria ur, string accion, string controlador)
		{
			bool retValue = false;
			RolesUsuario SingletonRoles = RolesUsuario.Instance;

			// The lowercased e-mail is compared with Kardex.Nombre exactly, so a match needs
			// Nombre stored in lower case; Usuario and PermisosSatelites lower both sides instead.
			string correoElectronico = ur.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.CorreoElectronico.ToLower();

			Kardex essuperusuario = (from f in SingletonRoles.KardexUsuario
									 where f.Nombre == correoElectronico
									 select f).FirstOrDefault();

			// A superuser passes every controller and action without the role lists being read.
			if (essuperusuario.EsSuperUsuario == true)
			{
				return true;
			}
			else
			{

				// Each of the six role lists is filtered by IdTipo against a different attribute
				// of the record, and all hits are appended with duplicates kept for the grouping
				// below.
				List<MenuItem> roles = (from s in SingletonRoles.RolesUsuarioEstructuraOrganica
										where s.IdTipo == ur.IdEstructuraOrganica
										select s).ToList();
				// Agrega el rol por convenio
				List<MenuItem> rolesPorConvenio = (from s in SingletonRoles.RolesUsuarioConvenioLaboral
												   where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.IdConvenioLaboral
												   select s).ToList();

				roles.AddRange(rolesPorConvenio);
				// Agrega el rol por tiporelacionlaboral
				List<MenuItem> rolesPorTipoRelacionLaboral = (from s in SingletonRoles.RolesUsuarioRelacionLaboral
															  where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.IdRelacionLaboral
															  select s).ToList();

				roles.AddRange(rolesPorTipoRelacionLaboral);
				// Agrega el rol por clasificacionlaboral
				List<MenuItem> rolesPorClasificacionLaboral = (from s in SingletonRoles.RolesUsuarioClasificacionLaboral
															   where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Catalogos_ctClasificacionLaboral.IdClasificacionLaboral
															   select s).ToList();

				roles.AddRange(rolesPorClasificacionLaboral);

				// Agrega el rol por usuario
				List<MenuItem> rolesPorUsuario = (from s in SingletonRoles.RolesUsuarioKardex
												  where s.IdTipo == essuperusuario.IdUsuarioKardex
												  select s).ToList();

				// The per-user list is keyed by the Kardex row found by e-mail, not by a field of
				// ur.
				roles.AddRange(rolesPorUsuario);

				//Agrega el rol por categoria del usuario
				List<MenuItem> rolesPorCategoria = (from s in SingletonRoles.RolesUsuarioCategoria
													where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria
													select s).ToList();

				roles.AddRange(rolesPorCategoria);

				// Having no role at all denies access here, whereas ObtenRoles throws in the same
				// case.
				if (roles.Count() == 0)
				{
					retValue = false;
				}
				else
				{
					// Exclusions are compared as text, so idcontroladoraccionexcluidos has to hold
					// ids as decimal strings. Each group takes the maximum of every field
					// separately, so a merged item need not equal any single source row; for the
					// bool fields this means true if any row is true.
					var roles2 = (from e in roles
								  where
								   !SingletonRoles.idcontroladoraccionexcluidos.Contains(e.IdControladorAccion.ToString())
								  group e by e.IdControladorAccion into d
								  select new MenuItem()
								  {
									  // String Max uses the default comparer and skips nulls, so a
									  // field ends up null only when every row in the group has
									  // null.
									  ActionName = (from y in d select y.ActionName).Max(),
									  ApplicationName = (from t in d select t.ApplicationName).Max(),
									  AyudaTema = (from y in d select y.AyudaTema).Max(),
									  AyudaTexto = (from y in d select y.AyudaTexto).Max(),
									  ControllerName = (from y in d select y.ControllerName).Max(),
									  CssAplicacion = (from y in d select y.CssAplicacion).Max(),
									  CssClass = (from y in d select y.CssClass).Max(),
									  EsMenu = (from y in d select y.EsMenu).Max(),
									  EsVigente = (from y in d select y.EsVigente).Max(),
									  Etiquetas = (from y in d select y.Etiquetas).Max(),
									  IdControladorAccion = d.Key,
									  IdTipo = (from y in d select y.IdTipo).Max(),
									  LinkText = (from y in d select y.LinkText).Max(),
									  ParentId = (from y in d select y.ParentId).Max(),
									  RoleName = (from y in d select y.RoleName).Max(),
									  Grupo = (from y in d select y.Grupo).Max(),
									  IdRole = (from y in d select y.IdRole).Max(),
									  Aplicacion = (from y in d select y.Aplicacion).Max(),
									  PrioridadSatelite = (from y in d select y.PrioridadSatelite).Max()
								  }).ToList();

					// Passes either on an exact, case-sensitive controller and action match, or on
					// a case-insensitive controller match whose action is "ALL" in any case. For
					// controlador "Alumnos" and accion "Editar", an item "alumnos"/"All" passes
					// through the second test.
					var dd = roles2.Where(s =>
						(s.ControllerName == controlador && s.ActionName == accion) ||
						(s.ControllerName.ToUpper() == controlador.ToUpper() && s.ActionName.ToUpper() == "ALL")).FirstOrDefault();

					if (dd != null)
						retValue = true;
				};
				return retValue;
			}
		}

		/// <summary>
		/// Builds the list that Roles caches. Superusers get RolesSuperUsuario with one item per
		/// ApplicationName and IdControladorAccion pair, unmerged and without the exclusion filter;
		/// everyone else gets the merged union, sorted by ApplicationName and then LinkText.
		/// </summary>
		private static List<MenuItem> ObtenRoles(Convenios_stConvenioLaboralTrabajadorCategoria ur)
		{
			bdSeguridad ctx = new bdSeguridad();

			RolesUsuario SingletonRoles = RolesUsuario.Instance;

			string correoElectronico = ur.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.CorreoElectronico.ToLower();

			Kardex essuperusuario = (from f in SingletonRoles.KardexUsuario
									 where f.Nombre == correoElectronico
									 select f).FirstOrDefault();

			if (essuperusuario.EsSuperUsuario == true)
			{
				// grp.First() keeps the first row of each pair, so later duplicates are dropped
				// rather than merged as in the other branch.
				var Roles = (from test in SingletonRoles.RolesSuperUsuario
							 group test by new { test.ApplicationName, test.IdControladorAccion }
								 into grp
							 select grp.First()).ToList();

				return Roles;
			}
			else
			{
				List<MenuItem> roles = (from s in SingletonRoles.RolesUsuarioEstructuraOrganica
										where s.IdTipo == ur.IdEstructuraOrganica
										select s).ToList();
				// Agrega el rol por convenio
				List<MenuItem> rolesPorConvenio = (from s in SingletonRoles.RolesUsuarioConvenioLaboral
												   where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.IdConvenioLaboral
												   select s).ToList();

				roles.AddRange(rolesPorConvenio);
				// Agrega el rol por tiporelacionlaboral
				List<MenuItem> rolesPorTipoRelacionLaboral = (from s in SingletonRoles.RolesUsuarioRelacionLaboral
															  where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.IdRelacionLaboral
															  select s).ToList();

				roles.AddRange(rolesPorTipoRelacionLaboral);
				// Agrega el rol por clasificacionlaboral
				List<MenuItem> rolesPorClasificacionLaboral = (from s in SingletonRoles.RolesUsuarioClasificacionLaboral
															   where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Catalogos_ctClasificacionLaboral.IdClasificacionLaboral
															   select s).ToList();

				roles.AddRange(rolesPorClasificacionLaboral);

				// Agrega el rol por usuario
				List<MenuItem> rolesPorUsuario = (from s in SingletonRoles.RolesUsuarioKardex
												  where s.IdTipo == essuperusuario.IdUsuarioKardex
												  select s).ToList();

				roles.AddRange(rolesPorUsuario);

				//Agrega el rol por categoria del usuario
				List<MenuItem> rolesPorCategoria = (from s in SingletonRoles.RolesUsuarioCategoria
													where s.IdTipo == ur.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.IdCategoria
													select s).ToList();

				roles.AddRange(rolesPorCategoria);

				if (roles.Count() == 0)
				{ // Muestra un mensaje de error en caso de no existir una estructura organica
					// Roles lets this exception reach its caller without storing anything in the
					// session.
					throw new ApplicationException("La plaza no tiene roles asignados");
				}
				else
				{
					var roles2 = (from e in roles
								  where
								   !SingletonRoles.idcontroladoraccionexcluidos.Contains(e.IdControladorAccion.ToString())
								  group e by e.IdControladorAccion into d
								  select new MenuItem()
								  {
									  ActionName = (from y in d select y.ActionName).Max(),
									  ApplicationName = (from t in d select t.ApplicationName).Max(),
									  AyudaTema = (from y in d select y.AyudaTema).Max(),
									  AyudaTexto = (from y in d select y.AyudaTexto).Max(),
									  ControllerName = (from y in d select y.ControllerName).Max(),
									  CssAplicacion = (from y in d select y.CssAplicacion).Max(),
									  CssClass = (from y in d select y.CssClass).Max(),
									  EsMenu = (from y in d select y.EsMenu).Max(),
									  EsVigente = (from y in d select y.EsVigente).Max(),
									  Etiquetas = (from y in d select y.Etiquetas).Max(),
									  IdControladorAccion = d.Key,
									  IdTipo = (from y in d select y.IdTipo).Max(),
									  LinkText = (from y in d select y.LinkText).Max(),
									  ParentId = (from y in d select y.ParentId).Max(),
									  RoleName = (from y in d select y.RoleName).Max(),
									  Grupo = (from y in d select y.Grupo).Max(),
									  IdRole = (from y in d select y.IdRole).Max(),
									  Aplicacion = (from y in d select y.Aplicacion).Max(),
									  PrioridadSatelite = (from y in d select y.PrioridadSatelite).Max()
								  }).ToList();

					return roles2.OrderBy(s => s.ApplicationName).ThenBy(f => f.LinkText).ToList();

				};
			}
		}

		/// <summary>
		/// Builds the string-valued permission summary for application app from the cached roles
		/// and the session user.
		/// </summary>
		public static UsuarioSatelite PermisosSatelites(string app)
		{
			bdSeguridad ctx = new bdSeguridad();
			RolesUsuario SingletonRoles = RolesUsuario.Instance;

			string nombre = HttpContext.Current.User.Identity.Name;
			var kardexUsuario = SingletonRoles.KardexUsuario.Where(q => q.Nombre.ToLower() == nombre.ToLower());
			if (kardexUsuario.Count() == 0)
			{
				throw new Exception("El existe relación entre el usuario y kardex");
			}

			List<MenuItem> roles = Identidad.Roles();
			// Among items whose Aplicacion equals app, the lowest PrioridadSatelite wins, and null
			// sorts before any number; priorities 3 and 1 give the item with 1.
			var rol = roles.Where(c => c.Aplicacion == app).OrderBy(b => b.PrioridadSatelite).FirstOrDefault();
			bool isSuperUsuario = false;
			bool isAdmin = false;
			int idRol = 0;
			Kardex superUsuario = kardexUsuario.FirstOrDefault();
			if (superUsuario != null)
			{
				isSuperUsuario = superUsuario.EsSuperUsuario;
			}

			// A superuser with no item for app still gets IdRole "0" and Administrador "False",
			// because only a found item sets those two.
			if (rol != null || isSuperUsuario == true)
			{
				if (rol != null)
				{
					idRol = rol.IdRole.Value;
					// This is a case-sensitive substring test, so "Administradores" counts and
					// "administrador" does not.
					if (rol.Grupo.IndexOf("Administrador") > -1)
						isAdmin = true;
				}
			}

			UsuarioSatelite parametros = new UsuarioSatelite();
			Convenios_stConvenioLaboralTrabajadorCategoria ur = Identidad.Usuario();
			parametros.IdUsuario = ur.IdConvenioLaboralTrabajadorCategoria.ToString();
			parametros.IdModalidadEstudio = ur.Catalogos_ctEstructuraOrganica.IdModalidadEstudio.ToString();
			// A null IdCampusEquivalencia is reported as "0" rather than as an empty string.
			if (ur.Catalogos_ctEstructuraOrganica.IdCampusEquivalencia != null)
				parametros.IdCampus = ur.Catalogos_ctEstructuraOrganica.IdCampusEquivalencia.ToString();
			else
				parametros.IdCampus = "0";

			// bool.ToString() yields "True" or "False", capitalised.
			parametros.EsSuperUsuario = isSuperUsuario.ToString(); ;
			parametros.Administrador = isAdmin.ToString();
			parametros.Nombre = ur.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.CorreoElectronico.ToLower();
			parametros.IdRole = idRol.ToString();
			return parametros;
		}
	}
}

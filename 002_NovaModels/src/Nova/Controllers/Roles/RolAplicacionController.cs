/*
 * Adds and removes link rows that tie a group id to a category, labour agreement, labour relation,
 * labour classification or user record, and loads the lists a page needs to show them. Index
 * optionally filters people by a posted search term and loads role-application and access lists
 * sorted the same way. Each POST action reads two short ids from named form fields, adds or
 * removes one link row through the shared context, saves and redirects back to Index.
 * Seguridad.Identidad.ResetSingleton is called only after a save succeeds. A failed save is
 * rethrown as an ApplicationException carrying only the message.
 */
using System.Web.Mvc;
using System.Linq;
using Nova.Models;
using System;

namespace Nova.Controllers.Roles
{
    public class RolAplicacionController : Controller
    {
        /// <summary>
        /// This single context is shared by every action of the controller instance; rows added or
        /// removed are only tracked until SaveChanges writes them.
        /// </summary>
        bdNovaEntities bd = new bdNovaEntities();
        
        public  ActionResult Index()
        {
            // Kept when no search term is posted, so the user list then holds only people whose
            // name fields contain this literal, not every person.
            var nombre = "xxxxxxxxxxxxxxxxxxxxxxx";

            // Null and empty are treated alike; a real term is also passed back through
            // ViewBag.buscarusuario so the view can show it again.
            if (Request["hfusersearch"] != null && Request["hfusersearch"] != "")
            {
                nombre = Request["hfusersearch"];
                ViewBag.buscarusuario = Request["hfusersearch"];
            }
            else
            {
                ViewBag.buscarusuario = "";
            }

            // A person matches when any one of the three name fields contains the term; ToList
            // runs the query here so the view receives loaded records.
            ViewData["Usuario"] = bd.Kardex_ctDatosPersonales.Where(r => r.Nombre.Contains(nombre) || r.ApellidoPaterno.Contains(nombre) || r.ApellidoMaterno.Contains(nombre)).ToList();

            // Sorted by application name, then role name; the access list below sorts on the same
            // two keys through its RolAplicacion, so both lists come out in matching order.
            ViewData["Roles"] = bd.RolAplicacion.OrderBy(item => new { item.Aplicacion.Aplicacion1, item.Rol.Rol1 }).ToList();
            ViewData["Accesos"] = bd.AccesoRolAplicacion.OrderBy(item => new { item.RolAplicacion.Aplicacion.Aplicacion1, item.RolAplicacion.Rol.Rol1 }).ToList();

            return View();
        }

        [HttpPostAttribute]
        public  ActionResult AsignarCategoria(FormCollection form)
        {
            GrupoRolAplicacionCategoria registro = new GrupoRolAplicacionCategoria();
            // Convert.ToInt16 returns 0 for a missing field, throws FormatException for an empty
            // or non-numeric value and OverflowException outside -32768..32767; these conversions
            // sit before the try, so such errors are not rewrapped.
            registro.IdGrupo = Convert.ToInt16(Request["hffrmcategoriaidgrupo"]);
            registro.IdCategoria = Convert.ToInt16(Request["hffrmcategoriaidcategoria"]);
            // Nothing here checks for an existing link with the same pair; whether a duplicate is
            // rejected is left to the database, and a rejection surfaces from SaveChanges in the
            // catch.
            bd.GrupoRolAplicacionCategoria.Add(registro);

            try
            {
                bd.SaveChanges();
                // Runs only after SaveChanges succeeds; a failed save skips it.
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                // The new exception keeps only the message of GetOriginalException's result and no
                // inner exception, so the original stack trace is lost.
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult EliminarCategoria(FormCollection form)
        {
            // Example: posting "3" and "12" removes the link with IdGrupo 3 and IdCategoria 12.
            // EliminarUsuario reads this same field name for its group id.
            short idgr = Convert.ToInt16(Request["hfdelidgruporolaplicacion"]);
            short idcat = Convert.ToInt16(Request["hfdelcategoriaidcategoria"]);
            GrupoRolAplicacionCategoria del = bd.GrupoRolAplicacionCategoria.Where(f => f.IdGrupo == idgr && f.IdCategoria == idcat).FirstOrDefault();
            // With no matching row FirstOrDefault yields null, and DbSet.Remove then throws
            // ArgumentNullException here, outside the try, so it reaches the caller unwrapped.
            bd.GrupoRolAplicacionCategoria.Remove(del);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult AsignarConvenio(FormCollection form)
        {
            GrupoRolAplicacionConvenioLaboral registro = new GrupoRolAplicacionConvenioLaboral();
            // Same flow as AsignarCategoria, with the agreement id taken from hfconvidconvenio.
            registro.IdGrupo = Convert.ToInt16(Request["hfconvidgruporolaplicacion"]);
            registro.IdConvenioLaboral = Convert.ToInt16(Request["hfconvidconvenio"]);
            bd.GrupoRolAplicacionConvenioLaboral.Add(registro);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult EliminarConvenio(FormCollection form)
        {
            short idgr = Convert.ToInt16(Request["hfdelconvidgruporolaplicacion"]);
            short idconvenio = Convert.ToInt16(Request["hfdelconvidconvenio"]);
            // Removes only the first matching row; no match behaves as in EliminarCategoria.
            GrupoRolAplicacionConvenioLaboral del = bd.GrupoRolAplicacionConvenioLaboral.Where(f => f.IdGrupo == idgr && f.IdConvenioLaboral == idconvenio).FirstOrDefault();
            bd.GrupoRolAplicacionConvenioLaboral.Remove(del);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult AsignarRelacion(FormCollection form)
        {
            GrupoRolAplicacionRelacionLaboral registro = new GrupoRolAplicacionRelacionLaboral();
            // Same flow as AsignarCategoria, with the relation id taken from hfrelidrelacion.
            registro.IdGrupo = Convert.ToInt16(Request["hfrelidgruporolaplicacion"]);
            registro.IdRelacionLaboral = Convert.ToInt16(Request["hfrelidrelacion"]);
            bd.GrupoRolAplicacionRelacionLaboral.Add(registro);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult EliminarRelacion(FormCollection form)
        {
            short idgr = Convert.ToInt16(Request["hfdelrelidgruporolaplicacion"]);
            // idconvenio here holds the value of hfdelrelidrelacion and is compared with
            // IdRelacionLaboral.
            short idconvenio = Convert.ToInt16(Request["hfdelrelidrelacion"]);
            GrupoRolAplicacionRelacionLaboral del = bd.GrupoRolAplicacionRelacionLaboral.Where(f => f.IdGrupo == idgr && f.IdRelacionLaboral == idconvenio).FirstOrDefault();
            bd.GrupoRolAplicacionRelacionLaboral.Remove(del);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult AsignarClasificacion(FormCollection form)
        {
            GrupoRolAplicacionClasificacionLaboral registro = new GrupoRolAplicacionClasificacionLaboral();
            // Same flow as AsignarCategoria, with the classification id taken from
            // hfclaidclasificacion.
            registro.IdGrupo = Convert.ToInt16(Request["hfclaidgruporolaplicacion"]);
            registro.IdClasificacionLaboral = Convert.ToInt16(Request["hfclaidclasificacion"]);
            bd.GrupoRolAplicacionClasificacionLaboral.Add(registro);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult EliminarClasificacion(FormCollection form)
        {
            short idgr = Convert.ToInt16(Request["hfdelclaidgruporolaplicacion"]);
            // idconvenio here holds the value of hfdelclaidclasificacion and is compared with
            // IdClasificacionLaboral.
            short idconvenio = Convert.ToInt16(Request["hfdelclaidclasificacion"]);
            GrupoRolAplicacionClasificacionLaboral del = bd.GrupoRolAplicacionClasificacionLaboral.Where(f => f.IdGrupo == idgr && f.IdClasificacionLaboral == idconvenio).FirstOrDefault();
            bd.GrupoRolAplicacionClasificacionLaboral.Remove(del);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult AsignarUsuario(FormCollection form)
        {
            // The search term is read with the same null-or-empty rule as Index.
            if (Request["hfusersearch"] != null && Request["hfusersearch"] != "")
            {
                ViewBag.buscarusuario = Request["hfusersearch"];
            }
            else
            {
                ViewBag.buscarusuario = "";
            }

            GrupoRolAplicacionUsuarioKardex registro = new GrupoRolAplicacionUsuarioKardex();
            registro.IdGrupo = Convert.ToInt16(Request["hffrmusuarioidgrupo"]);
            // The user record id is also converted to a short, so the same 0, FormatException and
            // OverflowException rules apply.
            registro.IdUsuarioKardex = Convert.ToInt16(Request["hffrmusuarioidkardex"]);
            bd.GrupoRolAplicacionUsuarioKardex.Add(registro);

            try
            {
                bd.SaveChanges();
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }

        [HttpPostAttribute]
        public  ActionResult EliminarUsuario(FormCollection form)
        {
            if (Request["hfusersearch"] != null && Request["hfusersearch"] != "")
            {
                ViewBag.buscarusuario = Request["hfusersearch"];
            }
            else
            {
                ViewBag.buscarusuario = "";
            }

            short idgr = Convert.ToInt16(Request["hfdelidgruporolaplicacion"]);
            // This check runs before the conversion, so an empty value gets this message instead
            // of a FormatException; a missing field is null, passes the check and converts to 0.
            if (Request["hfdelusuarioidkardex"] == "") throw new System.ApplicationException("No se puede eliminar un grupo heredado");
            short idconvenio = Convert.ToInt16(Request["hfdelusuarioidkardex"]);
            // Example: group "3" with user record "40" removes only the link with IdGrupo 3 and
            // IdUsuarioKardex 40; no match leads to the same ArgumentNullException from Remove as
            // the other deletes.
            GrupoRolAplicacionUsuarioKardex del = bd.GrupoRolAplicacionUsuarioKardex.Where(f => f.IdGrupo == idgr && f.IdUsuarioKardex == idconvenio).FirstOrDefault();
            bd.GrupoRolAplicacionUsuarioKardex.Remove(del);

            try
            {
                bd.SaveChanges();
                // After a user link is removed the reset runs, as with every other link change.
                Seguridad.Identidad.ResetSingleton();
            }
            catch (System.Exception ex)
            {
                throw (new System.ApplicationException(ex.GetOriginalException().Message));
            }

            return RedirectToAction("Index");
        }
    }
}

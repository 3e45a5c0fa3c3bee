/*
 * Checks whether the current user holds the MstAdministrador role through
 * Seguridad.Identidad.Roles(). MstSeguridadRoles computes the answer once at construction and
 * stores it in UserIsAdmin. MstRolView builds a new instance on each call, so every call queries
 * the roles again.
 */
using Seguridad;
using System;
using System.Linq;
using System.Net.Http;



namespace Nova.Models
{
    public class MstSeguridadRoles
    {
        public bool UserIsAdmin;


        public MstSeguridadRoles()
        {
            UserIsAdmin = EsAdministrador();
        }


        public bool EsAdministrador()
        {
            MenuItem menuItem = Seguridad.Identidad.Roles().Where(f => f.RoleName == "MstAdministrador").FirstOrDefault();
            if (menuItem != null) { return true; }
            else { return false; }
        
        }


    }
    public static class MstRolView
    {
        public static Boolean GetEsAdministrador()
        {
            MstSeguridadRoles mstRoles = new MstSeguridadRoles();
            return mstRoles.UserIsAdmin;
        }
    }

}

/*
 * Holds one shared list of photo records for the students that PortalNovaAries.getHonoresAlumnos
 * returns. Instance builds the object under a double-checked lock, and the constructor loads the
 * list through getAlumnos. Reads on a month's first day reload the list once, with regenerar
 * marking that reload until a read on another day clears it.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nova.Libraries;
using Dapper;

namespace Nova.Models
{
    public sealed class CuadroHonor
    {
        static volatile CuadroHonor instance;
        static object syncRoot = new Object();
        public bool regenerar = false;
        public List<stAlumnosFotos> alumnosDestacados;

        public void getAlumnos()
        {
            List<string> curps = new List<string>();

            List<Portal_AlumnosDestacados> cuadros = PortalNovaAries.getHonoresAlumnos();

            foreach (var c in cuadros)
            {
                curps.Add(c.Curp);
            }

            DapperQuery connection = new DapperQuery("bdAriesEntities");

            string query = @"SELECT curp,foto,TipoImagen,Qrcodigo FROM stAlumnosFotos 
where  Curp in @curps ";

            // Dapper expands curps into one parameter per element for the IN clause; the field
            // then points to a new list rather than the old one changed in place.
            alumnosDestacados = connection.connection.Query<stAlumnosFotos>(query, new { curps }).ToList();
        }

        /// <summary>
        /// If loading throws, Instance never assigns the field, so instance stays null and the next
        /// read tries again.
        /// </summary>
        CuadroHonor()
        {
            getAlumnos();
        }

        public static CuadroHonor Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new CuadroHonor();
                    }
                }
                else
                {
                    if (DateTime.Now.Day == 1)
                    {
                        if (!instance.regenerar)
                        {
                            instance.getAlumnos();
                            instance.regenerar = true;
                        }
                    }
                    else
                    {
                        instance.regenerar = false;
                    }
                }

                return instance;
            }
        }
    }
}

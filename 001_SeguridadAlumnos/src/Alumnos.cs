using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Seguridad;

namespace SeguridadAlumnos
{
    /// <summary>
    /// Lista de alumnos de bdAries, cargada una vez por proceso; con ella se valida el correo de quien
    /// inicia sesión y se obtiene el alumno firmado.
    /// </summary>
    public sealed class Alumnos
    {
        private static volatile Alumnos instance;
        private static object syncRoot = new Object();
        public List<catalogoAlumnos> ctAlumnos;

        private void setAlumnos()
        {
            var dp = new DapperQuery("bdAriesEntities");
            // Los correos se guardan recortados y en minúsculas, igual que los compara Logeado.
            var sql = @"select a.Curp, a.Matricula, a.Nombre, a.ApPaterno, a.ApMaterno, ltrim(rtrim(lower(a.CorreoElectronico))) CorreoElectronico
, a.IdCampus, c.NombreLargo Campus, c.IdModalidadEstudio, e.Nombre Carrera, a.IdCicloEscolar, a.IdValorCiclo, a.IdStatusAlumno
from ctAlumnos a
inner join ctCampus c on c.IdCampus=a.IdCampus
inner join ctPlanEstudio d on d.IdPlanEstudio=a.IdPlanEstudio
inner join ctCarrera e on e.IdCarrera=d.IdCarrera";
            try
            {
                ctAlumnos = dp.connection.Query<catalogoAlumnos>(sql).ToList();
            }
            finally
            {
                dp.Close();
            }
        }

        private Alumnos()
        {
            setAlumnos();
        }

        public static Alumnos Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Alumnos();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Correcto cuando el correo es de un alumno de la lista.
        /// </summary>
        public ResultadoValidacion ValidateUser(string email)
        {
            return new ResultadoValidacion { Success = Logeado(email) != null };
        }

        /// <summary>
        /// El alumno cuyo correo es el nombre de la sesión; null si no hay.
        /// </summary>
        public catalogoAlumnos Logeado(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            var correo = name.Trim().ToLower();
            return ctAlumnos.FirstOrDefault(a => a.CorreoElectronico == correo);
        }
    }
}

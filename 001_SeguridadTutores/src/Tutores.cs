using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Seguridad;

namespace SeguridadTutores
{
    /// <summary>
    /// Alumnos de bdAries que tienen correo de tutor, cargados una vez por proceso; el tutor inicia
    /// sesión con ese correo y ve los datos de su alumno.
    /// </summary>
    public sealed class Tutores
    {
        private static volatile Tutores instance;
        private static object syncRoot = new Object();
        public List<catalogoAlumnos> ctAlumnos;

        private void setTutores()
        {
            var dp = new DapperQuery("bdAriesEntities");
            var sql = @"select Curp, Matricula, Nombre, ApPaterno, ApMaterno, ltrim(rtrim(lower(CorreoElectronicoTutor))) CorreoElectronicoTutor
from ctAlumnos
where isnull(CorreoElectronicoTutor,'') <> ''";
            try
            {
                ctAlumnos = dp.connection.Query<catalogoAlumnos>(sql).ToList();
            }
            finally
            {
                dp.Close();
            }
        }

        private Tutores()
        {
            setTutores();
        }

        public static Tutores Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Tutores();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Correcto cuando el correo es el del tutor de algún alumno.
        /// </summary>
        public ResultadoValidacion ValidateUser(string email)
        {
            return new ResultadoValidacion { Success = Logeado(email) != null };
        }

        /// <summary>
        /// El alumno cuyo tutor tiene el correo de la sesión (el primero, si tutela a varios); null si no hay.
        /// </summary>
        public catalogoAlumnos Logeado(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            var correo = name.Trim().ToLower();
            return ctAlumnos.FirstOrDefault(a => a.CorreoElectronicoTutor == correo);
        }
    }
}

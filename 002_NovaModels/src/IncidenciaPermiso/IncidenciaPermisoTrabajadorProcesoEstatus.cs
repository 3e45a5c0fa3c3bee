/*
 * Records and reads the workflow statuses that a structure's permit incidences reach in a given
 * fortnight and year. ObtenerQuincena turns a date into the two-digit fortnight code used as the
 * period key. ObtenerDatos lists every status row stored for a structure, fortnight and year.
 * GuardaEstatus adds a status only if that structure, period and status are not yet stored.
 * ProcesoStatusHelper reduces such a list to three flags that views turn into CSS classes.
 */
using Nova.Models.AsignarPlaza;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace Nova.Models.IncidenciaPermiso
{
    public class IncidenciaPermisoTrabajadorProcesoEstatus
    {
        /// <summary>
        /// One context per instance, so all queries and saves of an object share its change
        /// tracking.
        /// </summary>
        private bdNovaEntities db = new bdNovaEntities();
        /// <summary>
        /// Numbers the fortnights of the year from 01 to 24. For example, March 20 gives (3-1)*2+2
        /// = 6, or "06", and January 5 gives "01".
        /// </summary>
        public static string ObtenerQuincena(DateTime fecha)
        {
            int month = fecha.Month;
            int day = fecha.Day;
            return ((month - 1) * 2 + (day > 15 ? 2 : 1)).ToString("D2");
        }

        public List<IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus> ObtenerDatos(long? idEstructuraOrganica, string quincena, int año)
        {
            List<IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus> procesos = new List<IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus>();
            // An idEstructuraOrganica of null compares against the nullable column, so callers
            // pass the same value they used when saving.
            procesos = db.IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus.Where(a => a.Quincena == quincena && a.Año == año && a.IdEstructuraOrganica == idEstructuraOrganica).ToList();

            return procesos;
        }

        public Resultados GuardaEstatus(long? idEstructuraOrganica, int idConvenioLaboralTrabajadorCategoria, string quincena, int año, IncidenciasProcesosEstatus idProcesosEstatus, string qnaparanonmina = null, int añonomina = 0)
        {
            Resultados resultado = new Resultados();
            int idproceso = (int)idProcesosEstatus;
            // The duplicate check leaves out idConvenioLaboralTrabajadorCategoria, so there is at
            // most one row per structure, fortnight, year and status.
            var proces = db.IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus.FirstOrDefault(a => a.Quincena == quincena && a.Año == año && a.IdEstructuraOrganica == idEstructuraOrganica && a.IdProcesosEstatus == idproceso);
            // When the status already exists nothing is written, and the Resultados comes back
            // with no message set.
            if (proces == null)
            {
                IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus procesosEstatus = new IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus()
                {
                    IdEstructuraOrganica = idEstructuraOrganica,
                    IdConvenioLaboralTrabajadorCategoria = idConvenioLaboralTrabajadorCategoria,
                    Fecha = DateTime.Now,
                    Quincena = quincena,
                    QuincenaParaNomina = qnaparanonmina,
                    AñoParaNomina = (añonomina != 0) ? (int?)añonomina : null,
                    Año = año,
                    IdProcesosEstatus = idproceso
                };

                try
                {
                    db.IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus.Add(procesosEstatus);
                    db.SaveChanges();
                    resultado.Messsage = "Proceso actualizado correctamente";
                    resultado.IsValid = true;
                }
                catch (Exception e)
                {
                    resultado.IsValid = false;
                    resultado.Messsage = e.GetOriginalException().Message;
                }


            }
            return resultado;
        }

    }

    public class ProcesoStatusHelper
    {
        public bool IsRevisado { get; private set; }
        public bool IsAutorizado { get; private set; }
        public bool IsCerrado { get; private set; }

        /// <summary>
        /// Each flag is true when any row in the list carries that status. A null list throws from
        /// Any.
        /// </summary>
        public ProcesoStatusHelper(List<Models.IncidenciaPermiso_stIncidenciaTrabajadorProcesoEstatus> procesos)
        {
            IsRevisado = procesos.Any(p => p.IdProcesosEstatus == (int)IncidenciasProcesosEstatus.REVISADO);
            IsAutorizado = procesos.Any(p => p.IdProcesosEstatus == (int)IncidenciasProcesosEstatus.AUTORIZADO);
            IsCerrado = procesos.Any(p => p.IdProcesosEstatus == (int)IncidenciasProcesosEstatus.CERRADO);
        }

        /// <summary>
        /// Returns the class for an active step or for an inactive one.
        /// </summary>
        public string GetStatusClass(bool isActive)
        {
            return isActive ? "m--font-success" : "m--font-secondary";
        }
    }

}

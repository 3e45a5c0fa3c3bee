using Nova.Libraries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;

namespace Nova.Models
{
    /// <summary>
    /// One incident logged against one participant: which incident type, which instructor recorded
    /// it, and when, with free-text notes.
    /// </summary>
    public class Capacitacion_stIncidenciasParticipantes
    {
        public int IncidenciasParticipanes { get; set; }

        public Int64 IdParticipantes { get; set; }

        public short IdInstructor { get; set; }

        public short IdIncidencia { get; set; }

        public DateTime FechaIncidencia { get; set; }
        public string Observaciones { get; set; }
        public virtual Capacitacion__ctIncidencias Capacitacion__ctIncidencias { get; set; }
        public virtual Capacitacion_ctInstructores Capacitacion_ctInstructores { get; set; }
        public virtual Capacitacion_stParticipantes Capacitacion_stParticipantes { get; set; }


        /// <summary>
        /// Obtiene una lista que puede ser usada dentro de un DropDownList o un Combobox, representando la lista de Instructores.
        /// </summary>
        public static IEnumerable getInstructores(int id)
        {
            // Each call opens its own context and never disposes it; the entities returned keep
            // that context alive for lazy loading of their navigation properties.
            bdNovaEntities bd = new bdNovaEntities();
            // Filters on IdInstructor, so the list holds at most one instructor despite the
            // ordering; an id outside the short range matches nothing.
            var Instructores = bd.Capacitacion_ctInstructores
                .Where(c => c.IdInstructor == id)
                .OrderBy(r => new { r.Nombre })
                .ToList();
            return Instructores;
        }




        /// <summary>
        /// Obtiene una lista que puede ser usada dentro de un DropDownList o un Combobox, representando la lista de Participantes.
        /// </summary>

        public static IEnumerable getParticipantes(int id)
        {
            bdNovaEntities bd = new bdNovaEntities();
            // Filters on IdParticipantes, so at most one row comes back; ordering by the related
            // personal data needs that navigation to be present.
            var Participantes = bd.Capacitacion_stParticipantes
                .Where(c => c.IdParticipantes == id)
                .OrderBy(r => new { r.Kardex_ctDatosPersonales.Nombre, r.Kardex_ctDatosPersonales.ApellidoPaterno })
                .ToList();
            return Participantes;
        }
        /// <summary>
        /// Obtiene una lista que puede ser usada dentro de un DropDownList o un Combobox, representando la lista de Instructores.
        /// </summary>
        public static IEnumerable getInstructores()
        {
            bdNovaEntities bd = new bdNovaEntities();
            var Instructores = bd.Capacitacion_ctInstructores
                .OrderBy(r => new { r.Nombre })
                .ToList();
            return Instructores;
        }
        /// <summary>
        /// Obtiene una lista que puede ser usada dentro de un DropDownList o un Combobox, representando la lista de Participantes.
        /// </summary>
        public static IEnumerable getParticipantes()
        {
            bdNovaEntities bd = new bdNovaEntities();
            // Sorted by first name, then paternal and maternal surname, so people sharing a first
            // name appear in surname order.
            var Participantes = bd.Capacitacion_stParticipantes
                .OrderBy(r => new { r.Kardex_ctDatosPersonales.Nombre, r.Kardex_ctDatosPersonales.ApellidoPaterno, r.Kardex_ctDatosPersonales.ApellidoMaterno })
                .ToList();
            return Participantes;
        }
        /// <summary>
        /// Obtiene una lista que puede ser usada dentro de un DropDownList o un Combobox, representando la lista de Trabajadores.
        /// </summary>
        public static IEnumerable getTrabajadores()
        {
            bdNovaEntities bd = new bdNovaEntities();
            // Unlike the listing in Capacitacion_stParticipantes, this one applies no status
            // filter and includes every row of the view.
            var trab = bd.vwDatosAspirantesTrabajadores
                .OrderBy(r => new { r.Nombre, r.ApellidoPaterno, r.ApellidoMaterno })
                .ToList();
            return trab;
        }

        /// <summary>
        /// Obtiene una lista que puede ser usada dentro de un DropDownList o un Combobox, representando la lista de Incidencias.
        /// </summary>
        public static IEnumerable getIncidencias()
        {
            bdNovaEntities bd = new bdNovaEntities();
            var Incidencias = bd.Capacitacion__ctIncidencias
                .OrderBy(r => new { r.Incidencia })
                .ToList();
            return Incidencias;
        }

    }
}

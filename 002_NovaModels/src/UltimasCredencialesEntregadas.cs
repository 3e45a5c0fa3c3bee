/*
 * Flat result shape for recent credential deliveries: a total, campus, recipient, optional
 * collection date, student and Matricula.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class UltimasCredencialesEntregadas
    {
        public int Total { get; set; }
        public string Campus { get; set; }
        public string Recibio { get; set; }
        public DateTime? FechaRecoleccion { get; set; }
        public string Alumno { get; set; }
        public string Matricula { get; set; }
    }
}

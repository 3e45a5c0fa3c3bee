/*
 * One time clock attendance of a worker, on a date, within an organic structure. EsProcesada marks
 * whether it has been processed.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorAsistencia
    {
        public long IdRelojChecadorAsistencia { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public int IdTrabajador { get; set; }
        public bool EsProcesada { get; set; }
        public System.DateTime FechaAsistencia { get; set; }
    }
}

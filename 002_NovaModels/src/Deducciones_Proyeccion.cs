/*
 * Entity row that stores an Importe for one projection (IdProyeccion) against one template
 * deduction (IdPlantillaNominaDeduccion), with navigations to both parent rows.
 */
namespace Nova.Models
{
    public partial class Deducciones_Proyeccion
    {
        public long IdDeduccionProyeccion { get; set; }
        public short IdPlantillaNominaDeduccion { get; set; }
        public decimal Importe { get; set; }
        public int IdProyeccion { get; set; }
    
        public virtual Deducciones_stPlantillaNominaDeducciones Deducciones_stPlantillaNominaDeducciones { get; set; }
        public virtual Nomina_stProyeccion Nomina_stProyeccion { get; set; }
    }
}

/*
 * Links a deduction payroll template to a Poa_Partidas entry and a Catalogos_ctTipoFuente source
 * type by their ids, with a free Concepto text for the link.
 */
namespace Nova.Models
{
    public class Nomina_PartidasDeducciones
    {
        public int IdPartidasDeducciones { get; set; }
        public short IdPlantillaNominaDeduccion { get; set; }
        public int IdPartidas { get; set; }
        public short IdTipoFuente { get; set; }
        public string Concepto { get; set; }
    
        public virtual Catalogos_ctTipoFuente Catalogos_ctTipoFuente { get; set; }
        public virtual Deducciones_stPlantillaNominaDeducciones Deducciones_stPlantillaNominaDeducciones { get; set; }
        public virtual Poa_Partidas Poa_Partidas { get; set; }
    }
}

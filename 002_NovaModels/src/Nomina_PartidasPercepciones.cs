/*
 * Links a perception payroll template to a Poa_Partidas entry and a Catalogos_ctTipoFuente source
 * type by their ids, with a free Concepto text, in the same way the deduction links are built.
 */
namespace Nova.Models
{
    public class Nomina_PartidasPercepciones
    {
        public int IdPartidasPercepciones { get; set; }
        public short IdPlantillaNominaPercepcion { get; set; }
        public int IdPartidas { get; set; }
        public short IdTipoFuente { get; set; }
        public string Concepto { get; set; }
    
        public virtual Catalogos_ctTipoFuente Catalogos_ctTipoFuente { get; set; }
        public virtual Percepciones_stPlantillaNominaPercepciones Percepciones_stPlantillaNominaPercepciones { get; set; }
        public virtual Poa_Partidas Poa_Partidas { get; set; }
    }
}

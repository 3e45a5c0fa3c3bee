/*
 * Holds one decimal Importe for a long IdNominaTrabajador and a short template id, with a virtual
 * navigation to that template entity.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_stNominaTrabajadorPercepciones
    {
        public long IdNominaTrabajadorPercepciones { get; set; }
        public long IdNominaTrabajador { get; set; }
        public short IdPlantillaNominaPercepcion { get; set; }
        public decimal Importe { get; set; }
    
        public virtual Percepciones_stPlantillaNominaPercepciones Percepciones_stPlantillaNominaPercepciones { get; set; }
    }
}

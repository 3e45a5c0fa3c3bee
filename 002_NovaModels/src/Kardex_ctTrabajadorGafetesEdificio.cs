/*
 * A row that pairs a worker-category id with an Edificio string, plus a loadable reference to that
 * category record.
 */
namespace Nova.Models
{
    public class Kardex_ctTrabajadorGafetesEdificio
    {
        public int IdeGafetesEdificio { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string Edificio { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}

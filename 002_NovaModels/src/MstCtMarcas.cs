/*
 * Brand catalog entity. Its constructor starts the model collection empty, so a new brand can take
 * children before any load.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class MstctMarcas
    {
        public MstctMarcas()
        {
            this.MstMarcaModeloDispositivo = new HashSet<MstMarcaModeloDispositivo>();
        }
    
    
        public int IdMarcas { get; set; }
        public string Marcas { get; set; }
    
        public virtual ICollection<MstMarcaModeloDispositivo> MstMarcaModeloDispositivo { get; set; }
    }
}

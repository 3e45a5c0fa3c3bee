/*
 * Runner status catalog entry with an id and label, plus the runners in that status in a
 * collection that starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class CarreraEstatus
    {
        public int IdEstatus { get; set; }
        public string Estatus { get; set; }
    
        public virtual ICollection<CarreraCorredores> CarreraCorredores { get; set; }
        public CarreraEstatus()
        {
            this.CarreraCorredores = new HashSet<CarreraCorredores>();
        }
    }
}

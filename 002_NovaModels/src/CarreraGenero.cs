/*
 * Gender catalog entry for runners, with an id, a label and a runner collection that the
 * constructor starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class CarreraGenero
    {
        public int IdGenero { get; set; }
        public string Genero { get; set; }
    
        public virtual ICollection<CarreraCorredores> CarreraCorredores { get; set; }
        public CarreraGenero()
        {
            this.CarreraCorredores = new HashSet<CarreraCorredores>();
        }
    }
}

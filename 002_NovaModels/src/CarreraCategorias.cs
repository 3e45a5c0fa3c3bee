/*
 * Race category catalog entry with an id and name; its runner collection starts empty, so new
 * categories never expose null.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class CarreraCategorias
    {
        public int IdCategoria { get; set; }
        public string Categoria { get; set; }
    
        public virtual ICollection<CarreraCorredores> CarreraCorredores { get; set; }
        public CarreraCategorias()
        {
            this.CarreraCorredores = new HashSet<CarreraCorredores>();
        }
    }
}

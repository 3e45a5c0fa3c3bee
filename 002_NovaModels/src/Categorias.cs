/*
 * Plain pair of a category's numeric id and display name.
 */
namespace Nova.Models
{
    public class Categorias
    {
        public int IdCategoria { get; set; }
        public string NombreCategoria { get; set; }
    }
}

/*
 * One race runner's registration: name parts, age, inscription timestamp and three foreign keys,
 * each paired with a navigation property to its category, status and gender catalog. Unlike those
 * catalogs, it holds no collections.
 */
namespace Nova.Models
{
    using System;
    
    public class CarreraCorredores
    {
        public int IdCorredor { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public int Edad { get; set; }
        public int IdGenero { get; set; }
        public int IdCategoria { get; set; }
        public int IdEstatus { get; set; }
        public System.DateTime FechaInscripcion { get; set; }
    
        public virtual CarreraCategorias CarreraCategorias { get; set; }
        public virtual CarreraEstatus CarreraEstatus { get; set; }
        public virtual CarreraGenero CarreraGenero { get; set; }
    }
}

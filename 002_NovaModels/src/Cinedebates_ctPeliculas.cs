/*
 * Describes one film with ids for format, director, country and genre, each matched by a
 * navigation property, plus the Cinedebates_stPrestamos that reference it. The constructor creates
 * the Cinedebates_stPrestamos set empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Cinedebates_ctPeliculas
    {
        public Cinedebates_ctPeliculas()
        {
            this.Cinedebates_stPrestamos = new HashSet<Cinedebates_stPrestamos>();
        }


        public int IdPelicula { get; set; }
        public string TituloPelicula { get; set; }
        public string DescripcionPelicula { get; set; }
        public string SinopsisPelicula { get; set; }
        public int IdFormato { get; set; }
        /// <summary>
        /// Año and Duracion are strings, so this class checks neither as a number or a time.
        /// </summary>
        public string Año { get; set; }
        public int IdDirector { get; set; }
        public int IdPais { get; set; }
        public string Duracion { get; set; }
        public int IdGenero { get; set; }
        /// <summary>
        /// Existencias is stored as given; it is not computed from Cinedebates_stPrestamos.
        /// </summary>
        public int Existencias { get; set; }
        public byte[] Fotografia { get; set; }
    
        public virtual Cinedebates_ctDirector Cinedebates_ctDirector { get; set; }
        public virtual Cinedebates_ctFormato Cinedebates_ctFormato { get; set; }
        public virtual Cinedebates_ctGenero Cinedebates_ctGenero { get; set; }
        public virtual Cinedebates_ctPais Cinedebates_ctPais { get; set; }
        public virtual ICollection<Cinedebates_stPrestamos> Cinedebates_stPrestamos { get; set; }
    }
}

/*
 * Lookup helpers for states, municipalities and localities, each opening a new bdNovaEntities
 * context and returning a deferred query over a database view, so the query runs only when the
 * caller enumerates it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
 public class Estados
    {
        public short IdEstado { get; set; }
        public string Estado { get; set; }
        public static IEnumerable<Estados> getEstados()
        {
            bdNovaEntities db = new bdNovaEntities();
            var estados = db.vwEstados.AsEnumerable();
            return estados;

        }
    }
    public class Localidades
    {
        public short Idestado { get; set; }
        public short IdMunicipio { get; set; }
        public short IdLocalidad {get; set;}
        public string Localidad { get; set; }
        public static IEnumerable<Localidades> getLocalidades(short IdEstado, short IdMunicipio)
        {
            bdNovaEntities db = new bdNovaEntities();
            // Filters on both state and municipality; the view names the municipality column
            // IdMpio.
            var localidades = db.vwLocalidades.Where(s => s.IdEstado == IdEstado && s.IdMpio == IdMunicipio).AsEnumerable();
            return localidades;
        }
        /// <summary>
        /// Projects every locality with IdMpio renamed to IdMunicipio; the result is a non-generic
        /// IQueryable of an anonymous type, so callers can't read its fields by static type.
        /// </summary>
        public static IQueryable getLocalidades()
        {
            bdNovaEntities db = new bdNovaEntities();
            var localidades = db.vwLocalidades.Select(
                loc => new {
                    loc.IdLocalidades,
                    loc.IdEstado,
                    IdMunicipio = loc.IdMpio,
                    loc.IdLocalidad,
                    loc.Estado,
                    loc.Municipio,
                    loc.Localidad
                });
            return localidades;
        }
    }

    /// <summary>
    /// Groups one state, one municipality and one locality for a view.
    /// </summary>
    public class LocalidadesViewModel
    {
        public Estados Estados { get; set; }
        public Municipios Municipios { get; set; }
        public Localidades Localidades { get; set; }
    }
    public class Municipios
    {
        
        public short IdEstado { get; set; }
        public short IdMunicipio { get; set; }
        public string Municipio { get; set; }
        public static IEnumerable<Municipios> getMunicipios(short IdEstado)
        {
            bdNovaEntities db = new bdNovaEntities();
            // Returns all municipalities of the given state.
            var Municipios = db.vwMunicipios.Where(s => s.IdEstado == IdEstado).AsEnumerable();
            return Municipios;

        }


    }
   
    
        
}

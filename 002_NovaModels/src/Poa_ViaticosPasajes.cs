/*
 * One travel expense row of a calendar entry: visits, days, people and per diem amounts, plus a
 * ticket type with its amounts, tied to an origin-destination. It also holds two lookups. One
 * loads a row by key, and the other builds the drop-down list of destinations.
 */
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    public class Poa_ViaticosPasajes
    {
        //Busquedas
        public Poa_ViaticosPasajes getViaticosYPasajes(int id)
        {
            // This instance method reads no instance state. It opens its own context, and Find
            // searches by primary key, returning null when no row has that id.
            bdNovaEntities db = new bdNovaEntities();
            Poa_ViaticosPasajes result = db.Poa_ViaticosPasajes.Find(id);
            return result;
        }

        /// <summary>
        /// Returns a list whose first item is a selected placeholder, followed by one item per
        /// origin-destination row.
        /// </summary>
        public static IEnumerable<SelectListItem> getDestinos()
        {
            using (bdNovaEntities basedatos = new bdNovaEntities())
            {
                // Enumerable.Union yields the placeholder before the database items.
                // SelectListItem keeps reference equality, so no database item is dropped as a
                // duplicate of it.
                IEnumerable<SelectListItem> DestinosOrigen = new SelectListItem[]
                {
                    new SelectListItem
                    {
                        // The value -1 lets a posted form tell "nothing chosen" apart from a real
                        // key. StringConvert runs in SQL, where it right-pads numbers to width 10,
                        // so key 7 becomes "         7" with leading spaces. The text shows the
                        // tariff, as in "X (500) ".
                        Value = "-1",
                        Text = "Seleccione una información",
                        Selected = true
                    }
                }.
                Union(basedatos.Poa_OrigenDestino.
                Select(k => new SelectListItem
                {
                    Value = SqlFunctions.StringConvert((double)k.IdOrigenDestino),
                    Text = k.OrigenDestino + " (" + k.Tarifa + ") "
                }));

                // Union and the query are both deferred. ToList runs them while the context is
                // still open, and returning the lazy sequence would have it enumerated after the
                // using block disposes the context.
                return DestinosOrigen.ToList();
            }
        }

        public int IdViaticosPasajes { get; set; }
        public int IdCalendario { get; set; }
        public short IdOrigenDestino { get; set; }
        public short NumeroVisitas { get; set; }
        public short Dias { get; set; }
        public decimal ImporteViaticos { get; set; }
        public short NumeroPersonas { get; set; }
        public decimal TotalViaticos { get; set; }
        public short IdTipoPasaje { get; set; }
        public decimal ImporteBoleto { get; set; }
        public decimal TotalPasaje { get; set; }
        public decimal ViajeRedondoPersona { get; set; }

        public virtual Poa_Calendario Poa_Calendario { get; set; }
        public virtual Poa_OrigenDestino Poa_OrigenDestino { get; set; }
        public virtual Poa_TipoPasaje Poa_TipoPasaje { get; set; }
    }
}

/*
 * Entity for one worker status entry (assignment id, status id and timestamp) that also writes and
 * reads status history itself. Each instance owns a bdNovaEntities context created along with it.
 * The two Graba methods build a new entry, stamp it with the local DateTime.Now, add it to that
 * context and save at once. ObtenEstatusTrabajador instead opens its own context and reads the
 * status text from a view.
 */
using System;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class Kardex_stEstatusTrabajador
    {
        /// <summary>
        /// Created per instance by the field initializer, so every object gets its own context,
        /// including each entry built inside the Graba methods.
        /// </summary>
        bdNovaEntities db = new bdNovaEntities();
        public long IdEstatusTrabajadorBitacora { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdEstatusTrabajador { get; set; }
        public System.DateTime FechaEstatusTrabajador { get; set; }

        public virtual Catalogos_ctEstatusTrabajador Catalogos_ctEstatusTrabajador { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }

        /// <summary>
        /// Records status idestatus for assignment idcltc. The calling instance's context adds and
        /// saves the new entry, not the entry's own context, and each call ends with one
        /// SaveChanges.
        /// </summary>
        public void GrabaEstatusTrabajador(int idcltc, short idestatus)
        {

        Kardex_stEstatusTrabajador ke = new Kardex_stEstatusTrabajador();
            ke.IdConvenioLaboralTrabajadorCategoria = idcltc;
        ke.IdEstatusTrabajador = idestatus;
        ke.FechaEstatusTrabajador = System.DateTime.Now;
        db.Kardex_stEstatusTrabajador.Add(ke);
        db.SaveChanges();

        }
        /// <summary>
        /// Resolves the status id by name through the shared CatalogoEstatusTrabajadores instance,
        /// taking the first catalog entry whose EstatusTrabajador equals estatus. The name must
        /// exist in the catalog, because the id is read straight from that result. Saving then
        /// follows the same steps as GrabaEstatusTrabajador.
        /// </summary>
        public void GrabaEstatusTrabajadorPorNombre(int idcltc, string estatus)
        { 
            Models.Designpattern.CatalogoEstatusTrabajadores ce = Models.Designpattern.CatalogoEstatusTrabajadores.Instance;
            Kardex_stEstatusTrabajador ke = new Kardex_stEstatusTrabajador();
            ke.IdConvenioLaboralTrabajadorCategoria = idcltc;
            ke.IdEstatusTrabajador = ce.CatalogoEstatus.Where(x => x.EstatusTrabajador == estatus).FirstOrDefault().IdEstatusTrabajador;
            ke.FechaEstatusTrabajador = System.DateTime.Now;
            db.Kardex_stEstatusTrabajador.Add(ke);
            db.SaveChanges();

        }
        /// <summary>
        /// Returns the EstatusTrabajador text of the first vwDatosAspirantesTrabajadores row for
        /// idcltc. It uses a context local to this call rather than the instance field. A matching
        /// row must exist, because the result is dereferenced directly.
        /// </summary>
        public string ObtenEstatusTrabajador(int idcltc)
        {
            var db = new bdNovaEntities();
            Models.Designpattern.KardexEstatusTrabajadores keet = Models.Designpattern.KardexEstatusTrabajadores.Instance;
            string estatus = db.vwDatosAspirantesTrabajadores.Where(f => f.IdConvenioLaboralTrabajadorCategoria == idcltc).FirstOrDefault().EstatusTrabajador;
            return estatus;
        }

    }
}

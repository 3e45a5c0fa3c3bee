/*
 * Process-wide cache of active managerial staff and their photos, loaded from bdNovaEntities when
 * the single instance is built. Instance creates it lazily with double-checked locking. On the
 * first day of each month it reloads both lists once, and the regenerar flag blocks further
 * reloads that day. getDirectivos assigns new lists to directivos and directivosfotos, so callers
 * that already hold the old lists keep them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models
{
    public sealed class TeamSingleton
    {
        /// <summary>
        /// Volatile so a thread that skips the lock sees the instance only after it is fully
        /// assigned.
        /// </summary>
        private static volatile TeamSingleton instance;
        private static object syncRoot = new object();

        private TeamSingleton() {
            getDirectivos();
        }

        public static TeamSingleton Instance
        {
            get {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance while this one was waiting.
                        if (instance == null)
                            instance = new TeamSingleton();
                    }
                }
                else {
                    // On day 1 only the first access reloads. Without the flag, every access that
                    // day would query the database again.
                    if (System.DateTime.Now.Day == 1)
                    {
                        lock (syncRoot)
                        {
                            if (instance.regenerar == false)
                            {
                                instance.getDirectivos();
                                instance.regenerar = true;
                            }
                        }
                    }
                    else {
                        // Clearing the flag on any other day lets the next day 1 reload again.
                        instance.regenerar = false;
                    }
                }
               
                return instance;
            }
        }
      /// <summary>
      /// One context lives as long as the instance and is reused by every reload.
      /// </summary>
      bdNovaEntities bd = new bdNovaEntities();
      public bool regenerar = false;

      public List<vwDatosAspirantesTrabajadores> directivos = new List<vwDatosAspirantesTrabajadores>();
      public List<Kardex_ctDatosPersonalesFotografias> directivosfotos = new List<Kardex_ctDatosPersonalesFotografias>();


     public void getDirectivos()
        {
            // Base query, not yet run: started staff with status ALTA and structure order below
            // 1000. Each list below narrows it further and runs its own database query when ToList
            // is called.
            var mandomedio = bd.vwDatosAspirantesTrabajadores.Where(l => l.FechaInicio <= System.DateTime.Now && l.EstatusTrabajador == "ALTA" && l.OrdenEstructuraOrganica < 1000);

            //Todos los mandos medios
            var mandomedios = mandomedio.Where(l => l.EstatusTrabajador == "ALTA" && l.OrdenEstructuraOrganica < 1000 && l.RelacionLaboral == "MANDO MEDIO").OrderBy(o => new { o.OrdenEstructuraOrganica, o.EstructuraOrganicaPadrePlaza, o.EstructuraOrganica }).ToList();

            //Todos los directores
            var dirs = mandomedio.Where(l => l.EstatusTrabajador == "ALTA" && l.OrdenEstructuraOrganica < 1000 && (l.Categoria == "DIRECTOR \"A\"" || l.Categoria == "DIRECTOR \"B\"")).OrderBy(o => new { o.EstructuraOrganica }).ToList();
            
            //Todos los directores de plantel
            var dirpls = mandomedio.Where(l => l.EstatusTrabajador == "ALTA" && l.OrdenEstructuraOrganica < 1000 && (l.Categoria == "DIRECTOR DE PLANTEL \"A\"" || l.Categoria == "DIRECTOR DE PLANTEL \"B\"")).OrderBy(o => new { o.EstructuraOrganica }).ToList();

            //Todos los responsables de centros
            var resp = mandomedio.Where(l => l.EstatusTrabajador == "ALTA" && l.OrdenEstructuraOrganica < 1000 && (l.Categoria == "RESPONSABLE DE CENTRO \" A \"" || l.Categoria == "RESPONSABLE DE CENTRO \" B \"" || l.Categoria == "RESPONSABLE DE CENTRO \" C \"")).OrderBy(o => new { o.EstructuraOrganica }).ToList();

            //Todos los responsables del centro
            var rescentro2 = mandomedio.Where(l => l.EstatusTrabajador == "ALTA" && l.OrdenEstructuraOrganica < 1000 && (l.Categoria == "RESPONSABLE DEL CENTRO \"A\"" || l.Categoria == "RESPONSABLE DEL CENTRO \"B\"" || l.Categoria == "RESPONSABLE DEL CENTRO \"C\"")).OrderBy(o => new { o.EstructuraOrganica }).ToList();

            var mandomediosprincipales = mandomedios.Union(dirs).Union(resp);
            // Order is mandomedios first, then the dirpls and rescentro2 items not already
            // present, because Union drops repeats.
            var mandomediossecundarios = mandomedios.Union(dirpls).Union(rescentro2);

            directivos =  mandomediossecundarios.ToList();

            // Loads the whole photo table, then matches it in memory against the staff list.
            var fotos = bd.Kardex_ctDatosPersonalesFotografias.ToList();

            // Inner join: staff without a photo add nothing, and staff with several photo rows add
            // each of them.
            var resultado5 = from a in directivos join b in fotos on a.IdKardex equals b.IdKardex select b;

            directivosfotos = resultado5.ToList();

        }
    }
}

/*
 * Caches whole tables of the Entity Framework model in process-wide objects, and declares the
 * abstract payroll strategy. Each cache class owns a static context and a private constructor that
 * loads its entire table into a public list with no filter. Nine of the ten classes build their
 * single instance on the first read of Instance using double-checked locking, so the list reflects
 * the table as of that read for the rest of the process. CatalogoEstatusTrabajadores instead
 * builds a new instance and reloads on every read. Lists are shared by all callers, so a change
 * one caller makes to a list is seen by every other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models.Designpattern
{
    public sealed class Trabajadores
    {
        /// <summary>
        /// Volatile so that a thread reading instance outside the lock sees the reference only
        /// after the constructor has finished filling the list.
        /// </summary>
        private static volatile Trabajadores instance;
        /// <summary>
        /// Each class has its own lock object, so the cache classes never block each other.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Static context created when the class is first touched and kept for the process
        /// lifetime; only the constructor queries it.
        /// </summary>
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Convenios_stConvenioLaboralTrabajadorCategoria> TrabajadoresVigentes;

        private Trabajadores()
        {
            // ToList runs the query at once and copies every row into memory; nothing in this
            // class refreshes it afterwards.
            TrabajadoresVigentes = db.Convenios_stConvenioLaboralTrabajadorCategoria.ToList();
        }

        public static Trabajadores Instance
        {
            get
            {
                // Fast path: once the instance exists, readers return it without taking the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock because another thread may have built the
                        // instance while this one waited. Without this check the table would be
                        // loaded twice and callers could hold different lists.
                        if (instance == null)
                            instance = new Trabajadores();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same lazy single instance as Trabajadores, caching every Kardex_stEstatusTrabajador row in
    /// EstatusVigentes.
    /// </summary>
    public sealed class KardexEstatusTrabajadores
    {
        private static volatile KardexEstatusTrabajadores instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Kardex_stEstatusTrabajador> EstatusVigentes;
        public List<Catalogos_ctEstatusTrabajador> CatalogoEstatus;

        private KardexEstatusTrabajadores()
        {
            EstatusVigentes = db.Kardex_stEstatusTrabajador.ToList();
        }

        public static KardexEstatusTrabajadores Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new KardexEstatusTrabajadores();
                    }
                }

                return instance;
            }
        }
    }

    public sealed class CatalogoEstatusTrabajadores
    {
        private static volatile CatalogoEstatusTrabajadores instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Catalogos_ctEstatusTrabajador> CatalogoEstatus;

        private CatalogoEstatusTrabajadores()
        {
            CatalogoEstatus = db.Catalogos_ctEstatusTrabajador.ToList();
        }

        public static CatalogoEstatusTrabajadores Instance
        {
            get
            {
                // There is no null check here: every read takes the lock, builds a new object and
                // queries the catalogue again. Two reads therefore return different objects and
                // lists, and the field keeps only the latest one.
                lock (syncRoot)
                {
                    instance = new CatalogoEstatusTrabajadores();
                    return instance;
                }
            }
        }
    }

    /// <summary>
    /// Same double-checked pattern; the list holds every Percepciones_stPlantillaNominaPercepciones
    /// row as of the first read of Instance.
    /// </summary>
    public sealed class Percepciones
    {
        private static volatile Percepciones instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Percepciones_stPlantillaNominaPercepciones> PercepcionesVigentes;

        private Percepciones()
        {
            PercepcionesVigentes = db.Percepciones_stPlantillaNominaPercepciones.ToList();
        }

        public static Percepciones Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Percepciones();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same pattern for every Deducciones_stPlantillaNominaDeducciones row.
    /// </summary>
    public sealed class Deducciones
    {
        private static volatile Deducciones instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Deducciones_stPlantillaNominaDeducciones> DeduccionesVigentes;

        private Deducciones()
        {
            DeduccionesVigentes = db.Deducciones_stPlantillaNominaDeducciones.ToList();
        }

        public static Deducciones Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Deducciones();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same pattern for every IncidenciaPermiso_stIncidenciaTrabajador row, with no filter on
    /// status or date.
    /// </summary>
    public sealed class Incidencias
    {
        private static volatile Incidencias instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<IncidenciaPermiso_stIncidenciaTrabajador> IncidenciasVigentes;

        private Incidencias()
        {
            IncidenciasVigentes = db.IncidenciaPermiso_stIncidenciaTrabajador.ToList();
        }

        public static Incidencias Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Incidencias();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same pattern for every Creditos_stCreditoTrabajador row.
    /// </summary>
    public sealed class Creditos
    {
        private static volatile Creditos instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Creditos_stCreditoTrabajador> CreditosVigentes;

        private Creditos()
        {
            CreditosVigentes = db.Creditos_stCreditoTrabajador.ToList();
        }

        public static Creditos Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Creditos();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same pattern; PensionesVigentes holds every Percepciones_stNominaTrabajadorPercepciones row,
    /// the table its constructor reads.
    /// </summary>
    public sealed class Pensiones
    {
        private static volatile Pensiones instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Percepciones_stNominaTrabajadorPercepciones> PensionesVigentes;

        private Pensiones()
        {
            PensionesVigentes = db.Percepciones_stNominaTrabajadorPercepciones.ToList();
        }

        public static Pensiones Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Pensiones();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same pattern for every Percepciones_stNominaTrabajadorPercepcionesPersonalizadas row.
    /// </summary>
    public sealed class PercepcionesPerssonalizadas
    {
        private static volatile PercepcionesPerssonalizadas instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Percepciones_stNominaTrabajadorPercepcionesPersonalizadas> PercepcionesPerssonalizadasVigentes;

        private PercepcionesPerssonalizadas()
        {
            PercepcionesPerssonalizadasVigentes = db.Percepciones_stNominaTrabajadorPercepcionesPersonalizadas.ToList();
        }

        public static PercepcionesPerssonalizadas Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new PercepcionesPerssonalizadas();
                    }
                }

                return instance;
            }
        }
    }

    /// <summary>
    /// Same pattern for every Percepciones_stPercepcionesCalendarizadas row.
    /// </summary>
    public sealed class PercepcionesCalendarizadas
    {
        private static volatile PercepcionesCalendarizadas instance;
        private static object syncRoot = new Object();
        private static bdNovaEntities db = new bdNovaEntities();
        public List<Percepciones_stPercepcionesCalendarizadas> PercepcionesCalendarizadasVigentes;

        private PercepcionesCalendarizadas()
        {
            PercepcionesCalendarizadasVigentes = db.Percepciones_stPercepcionesCalendarizadas.ToList();
        }

        public static PercepcionesCalendarizadas Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new PercepcionesCalendarizadas();
                    }
                }

                return instance;
            }
        }
    }

    /**
     * Patron Strategy <>
     * Se implemento para calcular los valores de la nomina
     * 
     * La nomina pueda ser calculada de 3 maneras diferentes.
     * GenerarNomina(int)
     * GenerarNomina(Nomina_stNominaTrabajador)
     * GenerarNomina(int, int)
     * */

    public abstract class Strategy
    {
        /// <summary>
        /// A concrete strategy must override all three overloads. The compiler picks one by
        /// argument list, so one int, a Nomina_stNominaTrabajador, or two ints (IdNomina, then
        /// IdConvenioLaboralTrabajador) each reach a different body.
        /// </summary>
        public abstract void GenerarNomina(int IdNomina);
        public abstract void GenerarNomina(Nomina_stNominaTrabajador NominaTrabajador);
        public abstract void GenerarNomina(int IdNomina, int IdConvenioLaboralTrabajador);
    }
}

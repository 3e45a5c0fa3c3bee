/*
 * Holds one deduction catalog row: scalar columns, one related
 * Percepciones_ctGrupoPercepcionDeduccion and six related collections. The constructor gives each
 * collection an empty HashSet. Each of the two static helpers opens its own bdNovaEntities context
 * and returns a whole table as a List, with no filtering or ordering.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [MetadataType(typeof(Deducciones_ctDeduccionMetaData))]
    public partial class Deducciones_ctDeduccion
    {
        /// <summary>
        /// Filling the collections here lets code add related rows to a new instance without a null
        /// check. A null comes back only if a caller assigns one through a setter.
        /// </summary>
        public Deducciones_ctDeduccion()
        {
            this.Catalogos_ctTipoCredito = new HashSet<Catalogos_ctTipoCredito>();
            this.Deducciones_ctSubDeduccion = new HashSet<Deducciones_ctSubDeduccion>();
            this.Deducciones_stDeduccionesPersonalizadas = new HashSet<Deducciones_stDeduccionesPersonalizadas>();
            this.Deducciones_stPlantillaNominaDeducciones = new HashSet<Deducciones_stPlantillaNominaDeducciones>();
            this.Nomina_stDevolucion = new HashSet<Nomina_stDevolucion>();

            this.Pensiones_ctTipoPension = new HashSet<Pensiones_ctTipoPension>();
        }

        public short IdDeduccion { get; set; }
        public string Deduccion { get; set; }
        public bool EsVigente { get; set; }
        /// <summary>
        /// FechaTermino is nullable, so a row can have no end date at all, separately from the
        /// EsVigente flag above.
        /// </summary>
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public string Clave { get; set; }
        public short IdGrupoPercepcionDeduccion { get; set; }
        /// <summary>
        /// CuotaFija, VecesSalarioMinimo and Porcentaje are non-nullable decimals, so a row that
        /// uses none of them still carries 0 in each.
        /// </summary>
        public decimal CuotaFija { get; set; }
        public decimal VecesSalarioMinimo { get; set; }
        public decimal Porcentaje { get; set; }
        public bool EsCalculoPorSistema { get; set; }
        public bool EsExlcuidaParaNeto { get; set; }
        public string CuentaContable { get; set; }
        public string ClaveSat { get; set; }

        public virtual ICollection<Catalogos_ctTipoCredito> Catalogos_ctTipoCredito { get; set; }
        public virtual Percepciones_ctGrupoPercepcionDeduccion Percepciones_ctGrupoPercepcionDeduccion { get; set; }
        public virtual ICollection<Deducciones_ctSubDeduccion> Deducciones_ctSubDeduccion { get; set; }

        public virtual ICollection<Deducciones_stDeduccionesPersonalizadas> Deducciones_stDeduccionesPersonalizadas { get; set; }
        public virtual ICollection<Deducciones_stPlantillaNominaDeducciones> Deducciones_stPlantillaNominaDeducciones { get; set; }
        public virtual ICollection<Nomina_stDevolucion> Nomina_stDevolucion { get; set; }
        public virtual ICollection<Pensiones_ctTipoPension> Pensiones_ctTipoPension { get; set; }

        /// <summary>
        /// ToList runs the query at once on a context created for this call alone. Each call
        /// therefore issues a fresh query and returns every group row.
        /// </summary>
        public static List<Percepciones_ctGrupoPercepcionDeduccion> ObtenPercepciones_ctGrupoPercepcionDeduccion()
        {
            bdNovaEntities db = new bdNovaEntities();
            return db.Percepciones_ctGrupoPercepcionDeduccion.ToList();
        }
        /// <summary>
        /// Follows the same pattern for the deduction table itself. An empty table yields an empty
        /// list, not null.
        /// </summary>
        public static List<Deducciones_ctDeduccion> ObtenDeduccion()
        {
            bdNovaEntities db = new bdNovaEntities();
            return db.Deducciones_ctDeduccion.ToList();
        }
    }
}

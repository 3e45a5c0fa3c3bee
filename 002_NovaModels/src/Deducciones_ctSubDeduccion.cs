/*
 * Holds one sub-deduction row linked to a parent Deducciones_ctDeduccion through IdDeduccion, with
 * optional amount fields and two child collections that the constructor starts empty. The static
 * helpers each open a new bdNovaEntities context and materialize their query with ToList. They
 * return the result as a non-generic IEnumerable, so callers get a finished list without a typed
 * element.
 */
using Nova.Libraries;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [MetadataType(typeof(Deducciones_ctSubDeduccionMetaData))]
    public partial class Deducciones_ctSubDeduccion
    {
        public Deducciones_ctSubDeduccion()
        {
            this.Deducciones_stNominaTrabajadorSubDeducciones = new HashSet<Deducciones_stNominaTrabajadorSubDeducciones>();
            this.Deducciones_ctSubDeduccionValores = new HashSet<Deducciones_ctSubDeduccionValores>();
            
        }
    
        public short IdSubDeduccion { get; set; }
        public short IdDeduccion { get; set; }
        public string Concepto { get; set; }
        /// <summary>
        /// Porcentaje, CuotaFija, VecesSalarioMinimo and Dias are nullable here, unlike the
        /// non-null decimals on the parent deduction. Code reading them must handle a missing value
        /// apart from 0.
        /// </summary>
        public Nullable<decimal> Porcentaje { get; set; }
        public Nullable<decimal> CuotaFija { get; set; }
        public Nullable<short> VecesSalarioMinimo { get; set; }
        public Nullable<short> Dias { get; set; }
        public short IdTipoSubDeduccion { get; set; }
        public short IdSubDeduccionClasificacion { get; set; }
    
        public virtual Deducciones_ctDeduccion Deducciones_ctDeduccion { get; set; }
        public virtual Deducciones_ctSubDeduccionClasificacion Deducciones_ctSubDeduccionClasificacion { get; set; }
        public virtual Deducciones_TipoSubDeduccion Deducciones_TipoSubDeduccion { get; set; }
        public virtual ICollection<Deducciones_stNominaTrabajadorSubDeducciones> Deducciones_stNominaTrabajadorSubDeducciones { get; set; }
        public virtual ICollection<Deducciones_ctSubDeduccionValores> Deducciones_ctSubDeduccionValores { get; set; }

        #region Funciones
        /// <summary>
        /// Returns the same rows as Deducciones_ctDeduccion.ObtenDeduccion, but typed only as
        /// IEnumerable.
        /// </summary>
        public static System.Collections.IEnumerable getDeduccion()
        {
            bdNovaEntities db = new bdNovaEntities();
            return db.Deducciones_ctDeduccion.ToList();
        }
        public static System.Collections.IEnumerable getTipoSubDeduccion()
        {
            bdNovaEntities db = new bdNovaEntities();
            return db.Deducciones_TipoSubDeduccion.ToList();
        }
        public static System.Collections.IEnumerable getSubDeducciones(string Id)
        {
            // The string id is converted once before the query, and Where compares each row's
            // IdDeduccion with that short. If the conversion yields 7, only sub-deductions whose
            // IdDeduccion is 7 come back.
            short identificador = ConvertToInt.ConvertToInt16(Id);
            bdNovaEntities db = new bdNovaEntities();
            return db.Deducciones_ctSubDeduccion.Where(s => s.IdDeduccion == identificador).ToList();
        }
        public static System.Collections.IEnumerable getDeducciones()
        {
            bdNovaEntities db = new bdNovaEntities();
            // The projection builds an anonymous type, which is why the return type is
            // non-generic. GrupoPercepcionDeduccion is read through the related group inside the
            // query, so each item carries that group's value instead of its id.
            return db.Deducciones_ctDeduccion
                        .Select(g => new
                        {
                            IdDeduccion = g.IdDeduccion,
                            Deduccion = g.Deduccion,
                            Clave = g.Clave,
                            EsVigente = g.EsVigente ,
                            FechaTermino = g.FechaTermino ,
                            GrupoPercepcionDeduccion = g.Percepciones_ctGrupoPercepcionDeduccion.GrupoPercepcionDeduccion,
                        }).ToList();
        }
        #endregion
    }
}

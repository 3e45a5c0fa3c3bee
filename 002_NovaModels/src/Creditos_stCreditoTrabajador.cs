/*
 * Entity for one credit charged to a worker, holding amount, term, balance, instalments and a
 * discount basis given as a minimum-wage multiple, a fixed fee or a percentage. MetadataType
 * attaches the annotations of Creditos_stCreditoTrabajadorMetaData. ValidaModelo, overriding
 * ValidacionModelos, rejects more than one basis field being set. Applied and unapplied payroll
 * deductions hang off two collections started empty in the constructor. Two static helpers each
 * open their own bdNovaEntities context to feed lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI.WebControls;

namespace Nova.Models
{
    [MetadataType(typeof(Creditos_stCreditoTrabajadorMetaData))]
    public class Creditos_stCreditoTrabajador : ValidacionModelos
    {
        #region Constructor
        public Creditos_stCreditoTrabajador()
        {
            // Both collections start empty so applied and unapplied payroll lines can be added to
            // a new credit before it is saved.
            this.Creditos_stNominaCreditoTrabajador = new HashSet<Creditos_stNominaCreditoTrabajador>();
            this.Creditos_stNominaCreditoTrabajadorNoAplicados = new HashSet<Creditos_stNominaCreditoTrabajadorNoAplicados>();
        }
        #endregion

        #region Propiedades
        public int IdCreditoTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public short IdTipoCredito { get; set; }
        /// <summary>
        /// VecesSalarioMinimo, CuotaFija and Porcentaje are alternative discount bases;
        /// ValidaModelo rejects any case where more than one of them is non-null.
        /// </summary>
        public Nullable<decimal> VecesSalarioMinimo { get; set; }
        public Nullable<decimal> CuotaFija { get; set; }
        public Nullable<decimal> Porcentaje { get; set; }
        public System.DateTime FechaInicioCredito { get; set; }
        public System.DateTime FechaInicioDescuento { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public Nullable<decimal> ImporteCredito { get; set; }
        public Nullable<short> Parcialidades { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        /// <summary>
        /// Not nullable, unlike Parcialidades above, so every credit carries a paid-instalment
        /// count, 0 on a new instance.
        /// </summary>
        public short ParcialidadesPagadas { get; set; }
        public string NumeroCredito { get; set; }
        public string IdEmpleado { get; set; }
        public string NoFonacot { get; set; }
        public short IdCreditoTipoDescuento { get; set; }
        public bool EsAplicado { get; set; }
        public bool EsParaDevolucion { get; set; }
        public bool EsYaDevuelto { get; set; }
        public Nullable<int> IdCreditoTrabajadorFactor { get; set; }
        public bool AjusteFactorAplicado { get; set; }
        public Nullable<bool> EsAjustetSaldoInsuficiente { get; set; }
        public Nullable<bool> SoloDescuentoEnAguinaldo { get; set; }
        #endregion

        #region Propiedades Virtual
        public virtual Catalogos_ctTipoCredito Catalogos_ctTipoCredito { get; set; }
        public virtual Creditos_ctCreditoTipoDescuento Creditos_ctCreditoTipoDescuento { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual ICollection<Creditos_stNominaCreditoTrabajador> Creditos_stNominaCreditoTrabajador { get; set; }
        public virtual ICollection<Creditos_stNominaCreditoTrabajadorNoAplicados> Creditos_stNominaCreditoTrabajadorNoAplicados { get; set; }
        #endregion

        #region Overrride
        /// <summary>
        /// Runs three mirrored checks, one per basis field, writing into the inherited resultado.
        /// Example: VecesSalarioMinimo 2, CuotaFija null, Porcentaje 10 fails the first and third
        /// checks, which set IsValid false with the same message twice. With zero or one field set,
        /// no check fires and resultado is returned as received, so an empty basis is not flagged
        /// here.
        /// </summary>
        public override ValidacionModelos.ResultadoValidacion ValidaModelo()
        {
            // Solo se permite almacenar un solo valor para un campo de los siguientes: 
            // Veces Salario Mínimo, Cuota Fija o Porcentaje
            if (this.VecesSalarioMinimo != null)
            {
                if (this.CuotaFija != null || this.Porcentaje != null)
                {
                    resultado.IsValid = false;
                    resultado.Mensaje = "Solo se permite almacenar un solo valor para un campo de los siguientes: VSM, Cuota Fija o Porcentaje";
                }
            }

            if (this.CuotaFija != null)
            {
                if (this.VecesSalarioMinimo != null || this.Porcentaje != null)
                {
                    resultado.IsValid = false;
                    resultado.Mensaje = "Solo se permite almacenar un solo valor para un campo de los siguientes: VSM, Cuota Fija o Porcentaje";
                }
            }

            if (this.Porcentaje != null)
            {
                if (this.VecesSalarioMinimo != null || this.CuotaFija != null)
                {
                    resultado.IsValid = false;
                    resultado.Mensaje = "Solo se permite almacenar un solo valor para un campo de los siguientes: VSM, Cuota Fija o Porcentaje";
                }
            }

            return resultado;
        }
        #endregion

        #region Metodos Estaticos
        /// <summary>
        /// Loads every row of Catalogos_ctTipoCredito into a list and returns it as a non-generic
        /// IEnumerable.
        /// </summary>
        public static System.Collections.IEnumerable getTipoCredito()
        {
            var user = new bdNovaEntities();
            var cred = user.Catalogos_ctTipoCredito.ToList();

            return cred;
        }

        public static System.Collections.IEnumerable getTrabajador(int id)
        {
            var user = new bdNovaEntities();
            // Filters by IdTrabajador and projects IdTrabajador plus a Nombre that joins the given
            // name and both surnames with single spaces. ToList runs the query before returning,
            // so the caller gets rows, not a pending query. An unknown id yields an empty list.
            var trabajador = user.Kardex_ctTrabajador.Where(w => w.IdTrabajador == id)
                .Select(d => new
                {
                    d.IdTrabajador,
                    Nombre = d.Kardex_ctDatosPersonales.Nombre + " " + d.Kardex_ctDatosPersonales.ApellidoPaterno + " " + d.Kardex_ctDatosPersonales.ApellidoMaterno
                });

            return trabajador.ToList();
        }
        #endregion
    }
}

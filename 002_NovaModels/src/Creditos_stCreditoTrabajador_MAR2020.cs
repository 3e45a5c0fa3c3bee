/*
 * Plain class with the same fields and types as Creditos_stCreditoTrabajador_ENE2020: the main
 * credit fields without navigation, constructor or validation. It also lacks
 * IdCreditoTrabajadorFactor, AjusteFactorAplicado, EsAjustetSaldoInsuficiente and
 * SoloDescuentoEnAguinaldo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI.WebControls;

namespace Nova.Models
{
    public class Creditos_stCreditoTrabajador_MAR2020
    {
        #region Propiedades
        public int IdCreditoTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public short IdTipoCredito { get; set; }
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
        /// Nullable here but plain short in the main entity, so copying a null value there needs an
        /// explicit default.
        /// </summary>
        public Nullable<short> ParcialidadesPagadas { get; set; }
        public string NumeroCredito { get; set; }
        public string IdEmpleado { get; set; }
        public string NoFonacot { get; set; }

        // 2019/12/16
        public short IdCreditoTipoDescuento { get; set; }
        public bool EsAplicado { get; set; }
        public bool EsParaDevolucion { get; set; }

        // 2020/01/13
        public bool EsYaDevuelto { get; set; }

        #endregion
    }
}

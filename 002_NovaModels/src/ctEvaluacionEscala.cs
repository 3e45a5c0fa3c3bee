/*
 * Defines a named scale with a numeric range and two flags, and owns three child sets that
 * reference it. Each set starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEvaluacionEscala
    {
        public ctEvaluacionEscala()
        {
            this.stModalidadEstudioTipoComponente = new HashSet<stModalidadEstudioTipoComponente>();
            this.stEscalaNomenclatura = new HashSet<stEscalaNomenclatura>();
            this.stEscalaNomenclaturaValor = new HashSet<stEscalaNomenclaturaValor>();
        }

        public short IdEvaluacionEscala { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// No code here checks that ValorMinimo is at most ValorMaximo. Both are short, so each
        /// value lies between -32768 and 32767.
        /// </summary>
        public short ValorMinimo { get; set; }
        public short ValorMaximo { get; set; }
        public bool EsNumerico { get; set; }
        /// <summary>
        /// SonRangos is nullable while EsNumerico is not, so only SonRangos can be left unset.
        /// </summary>
        public bool? SonRangos { get; set; }

        public virtual ICollection<stModalidadEstudioTipoComponente> stModalidadEstudioTipoComponente { get; set; }
        public virtual ICollection<stEscalaNomenclatura> stEscalaNomenclatura { get; set; }
        public virtual ICollection<stEscalaNomenclaturaValor> stEscalaNomenclaturaValor { get; set; }
    }
}

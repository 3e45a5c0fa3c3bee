/*
 * Pairs one relación laboral with one convenio laboral through two short ids and gives the pair a
 * name, an IdPeriodoSalarioDiarioIntegrado and the AplicaCargaHoraria and AplicaChecarAsistencia
 * flags. Categories belong to a pair through their IdRelacionConvenioLaboral.
 */
namespace Seguridad
{
    using System.Collections.Generic;
    
    public class Convenios_stRelacionConvenioLaboral
    {
        /// <summary>
        /// The Plazas_ctCategoria set starts empty and is filled with categories that refer back to
        /// this pair.
        /// </summary>
        public Convenios_stRelacionConvenioLaboral()
        {
            this.Plazas_ctCategoria = new HashSet<Plazas_ctCategoria>();
        }
    
        public short IdRelacionConvenioLaboral { get; set; }
        public short IdRelacionLaboral { get; set; }
        public short IdConvenioLaboral { get; set; }
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public bool AplicaCargaHoraria { get; set; }
        public bool AplicaChecarAsistencia { get; set; }

        public virtual Catalogos_ctConvenioLaboral Catalogos_ctConvenioLaboral { get; set; }
        public virtual Catalogos_ctRelacionLaboral Catalogos_ctRelacionLaboral { get; set; }
        public virtual ICollection<Plazas_ctCategoria> Plazas_ctCategoria { get; set; }
    }
}

/*
 * Maps an accounting account row with a short key and a name, and links it to incidence types and
 * payroll deduction templates. A static helper loads the whole table for use as a list source. A
 * second partial declaration applies a metadata class through MetadataType.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq;
	
    public partial class Catalogos_ctCuentaContable
    {

        public Catalogos_ctCuentaContable()
        {

            this.Catalogos_ctTipoIncidencia = new HashSet<Catalogos_ctTipoIncidencia>();
            this.Deducciones_stPlantillaNominaDeducciones = new HashSet<Deducciones_stPlantillaNominaDeducciones>();

        }


        public short IdCuentaContable { get; set; }

        public string CuentaContable { get; set; }



        public virtual ICollection<Catalogos_ctTipoIncidencia> Catalogos_ctTipoIncidencia { get; set; }

        public virtual ICollection<Deducciones_stPlantillaNominaDeducciones> Deducciones_stPlantillaNominaDeducciones { get; set; }

        /// <summary>
        /// Returns every row of the table, unfiltered and unsorted, as a non-generic IEnumerable;
        /// each call opens its own context.
        /// </summary>
        public static System.Collections.IEnumerable getCuentaContable()
        {
            var Contexto = new bdNovaEntities();
            // ToList runs the query right away, so the rows are already in memory when the method
            // returns; an empty table yields an empty list rather than null.
            System.Collections.IEnumerable lst = Contexto.Catalogos_ctCuentaContable.ToList();
            return lst;
        }
    }

    [MetadataType(typeof(Catalogos_ctCuentaContableMetaData))]
    public partial class Catalogos_ctCuentaContable
    {

    }
}

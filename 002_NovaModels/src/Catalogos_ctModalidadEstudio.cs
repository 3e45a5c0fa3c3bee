/*
 * Maps a study modality row with a short key, a name and a programmatic structure string. It is
 * the one side of several links: program framings, credential records and organizational
 * structures each point to a modality through a required IdModalidadEstudio. The constructor
 * creates all six collections empty.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctModalidadEstudio
{

    public Catalogos_ctModalidadEstudio()
    {

        // Assigning every collection here means code can add related rows to a new modality at
        // once.
        this.Catalogos_ctEncuadreProgramatico = new HashSet<Catalogos_ctEncuadreProgramatico>();
        this.Credenciales_Incidentes = new HashSet<Credenciales_Incidentes>();
        this.Credenciales_Inventario = new HashSet<Credenciales_Inventario>();
        this.Credenciales_Proceso = new HashSet<Credenciales_Proceso>();
        this.Credenciales_Reporte = new HashSet<Credenciales_Reporte>();
        this.Catalogos_ctEstructuraOrganica = new HashSet<Catalogos_ctEstructuraOrganica>();
    }


    public short IdModalidadEstudio { get; set; }

    public string ModalidadEstudio { get; set; }

    /// <summary>
    /// Catalogos_ctEstructuraOrganica declares a field with the same name, but no code here links
    /// the two values.
    /// </summary>
    public string EstructuraProgramatica { get; set; }



    public virtual ICollection<Catalogos_ctEncuadreProgramatico> Catalogos_ctEncuadreProgramatico { get; set; }

    public virtual ICollection<Credenciales_Incidentes> Credenciales_Incidentes { get; set; }

    public virtual ICollection<Credenciales_Inventario> Credenciales_Inventario { get; set; }

    public virtual ICollection<Credenciales_Proceso> Credenciales_Proceso { get; set; }

    public virtual ICollection<Credenciales_Reporte> Credenciales_Reporte { get; set; }

    /// <summary>
    /// Reverse side of the required Catalogos_ctEstructuraOrganica.IdModalidadEstudio key.
    /// </summary>
    public virtual ICollection<Catalogos_ctEstructuraOrganica> Catalogos_ctEstructuraOrganica { get; set; }

}

}

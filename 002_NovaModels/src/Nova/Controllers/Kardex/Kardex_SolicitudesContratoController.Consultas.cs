namespace Nova.Controllers.Kardex
{
    public partial class Kardex_SolicitudesContratoController : BaseController
    {
        // Seguimiento de expedientes: un renglón por trabajador con su ubicación física, su relación
        // laboral y el número de archivos que ha subido (Expedientes, ExpedientesCentro).
        private const string queryseguimiento = @"select distinct a.IdKardex, a.Nombre, a.ApellidoPaterno, a.ApellidoMaterno, a.Sexo,
                a.UbicacionFisica, a.RelacionLaboral, a.RelacionConvenioLaboral,
                (select count(*) from bdNovaDocumentacion.dbo.Kardex_DocumentosExpedienteTrabajador d where d.IdKardex = a.IdKardex) as Archivos
            from bdNova.dbo.vwDatosAspirantesTrabajadores a
            order by a.ApellidoPaterno, a.ApellidoMaterno, a.Nombre";

        // Ubicaciones físicas para el filtro: las estructuras vigentes, por nombre.
        private const string queryubicacionfisica = @"select EstructuraOrganica from bdNova.dbo.Catalogos_ctEstructuraOrganica
            where EsVigente = 1 order by EstructuraOrganica";

        // Relaciones de convenio laboral para el filtro, por nombre.
        private const string queryrelacionlaboral = @"select RelacionConvenioLaboral from bdNova.dbo.Convenios_stRelacionConvenioLaboral
            order by RelacionConvenioLaboral";
    }
}

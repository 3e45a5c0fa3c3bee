namespace Nova.Models.DashBoards
{
    using Microsoft.AspNet.SignalR;

    /// <summary>
    /// Concentrador de los tableros de contratación: DashBoardContratacionController envía por él
    /// los datos de las gráficas a los navegadores conectados (ReceiveChartDataStatus,
    /// ReceiveDatosAvance...). Los clientes solo reciben; no llaman métodos del servidor.
    /// </summary>
    public class DashboardContratosHub : Hub
    {
    }
}

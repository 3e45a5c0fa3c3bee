/*
 * These are entity classes for service and event requisitions, their catalogs and their status
 * logs, written in Entity Framework style with scalar columns plus virtual navigation properties.
 * A ServiciosRequisicionEventos is a header with an uploaded comprobante. Its detail lines are
 * ServicioRequisicionesEventosDetalle rows, and its status history is made of
 * ServiciosBitacoraEstatusEventos rows. ServiciosRequisicionServicios carries its amount, tax,
 * provider and budget keys on the record itself and has its own status log. The catalog classes
 * hold collections of the rows that reference them, and every constructor that sets such
 * collections starts them as empty HashSets.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// This is one line of an event requisition, tied to its header by IdRequisicionEvento.
    /// Importe, IVA and IdProveedor are nullable, so a line can be stored without a price, tax or
    /// provider. IdProgramatico and IdFuenteFinanciamiento are required short keys.
    /// </summary>
    public class ServicioRequisicionesEventosDetalle
    {
        public long IdDetalleEvento { get; set; }
        public long IdRequisicionEvento { get; set; }
        public string NumeroOficio { get; set; }
        public int Cantidad { get; set; }
        public int IdEvento { get; set; }
        public Nullable<decimal> Importe { get; set; }
        public short IdProgramatico { get; set; }
        public short IdFuenteFinanciamiento { get; set; }
        public Nullable<short> IVA { get; set; }
        public Nullable<int> IdProveedor { get; set; }
    
        /// <summary>
        /// These navigation properties are virtual so the framework can override them for loading.
        /// Each one mirrors one of the Id columns above.
        /// </summary>
        public virtual Catalogos_ctFuenteFinanciamiento Catalogos_ctFuenteFinanciamiento { get; set; }
        public virtual Catalogos_ctProgramaticoEstatal Catalogos_ctProgramaticoEstatal { get; set; }
        public virtual ServiciosctEventos ServiciosctEventos { get; set; }
        public virtual ServiciosctProveedores ServiciosctProveedores { get; set; }
        public virtual ServiciosRequisicionEventos ServiciosRequisicionEventos { get; set; }
    }

    /// <summary>
    /// This log row links an event requisition to a status and records when it was logged in
    /// FechaRegistro. A requisition's collection of these rows forms its status history.
    /// </summary>
    public class ServiciosBitacoraEstatusEventos
    {
        public long IdServiciosBitacoraEventos { get; set; }
        public long IdRequisicionEvento { get; set; }
        public short IdStatusEventos { get; set; }
        public System.DateTime FechaRegistro { get; set; }
    
        public virtual ServiciosctEstatusEventos ServiciosctEstatusEventos { get; set; }
        public virtual ServiciosRequisicionEventos ServiciosRequisicionEventos { get; set; }
    }

    /// <summary>
    /// This is the service-side counterpart of the event status log, keyed by IdRequisicionServicio
    /// and IdEstatusServicios.
    /// </summary>
    public class ServiciosBitacoraEstatusServicios
    {
        public long IdBitacoraServicios { get; set; }
        public long IdRequisicionServicio { get; set; }
        public short IdEstatusServicios { get; set; }
        public System.DateTime FechaRegistro { get; set; }
    
        public virtual ServiciosctEstatusServicios ServiciosctEstatusServicios { get; set; }
        public virtual ServiciosRequisicionServicios ServiciosRequisicionServicios { get; set; }
    }

    public class ServiciosctEstatusEventos
    {
        public ServiciosctEstatusEventos()
        {
            // Starting with an empty set lets callers add log rows to a new status without
            // checking for null first.
            this.ServiciosBitacoraEstatusEventos = new HashSet<ServiciosBitacoraEstatusEventos>();
        }
    
        public short IdEstatusEventos { get; set; }
        public string EstatusEventos { get; set; }
    
        public virtual ICollection<ServiciosBitacoraEstatusEventos> ServiciosBitacoraEstatusEventos { get; set; }
    }

    public class ServiciosctEstatusServicios
    {
        public ServiciosctEstatusServicios()
        {
            this.ServiciosBitacoraEstatusServicios = new HashSet<ServiciosBitacoraEstatusServicios>();
        }
    
        public short IdEstatusServicios { get; set; }
        public string EstatusServicios { get; set; }
    
        public virtual ICollection<ServiciosBitacoraEstatusServicios> ServiciosBitacoraEstatusServicios { get; set; }
    }

    public class ServiciosctEventos
    {
        public ServiciosctEventos()
        {
            // Starting with an empty set lets code add detail lines to a new catalog event without
            // a null check.
            this.ServicioRequisicionesEventosDetalle = new HashSet<ServicioRequisicionesEventosDetalle>();
        }
    
        public int IdEvento { get; set; }
        public string NombreEvento { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// IdPresupuestal pairs with the Catalogos_ctPresupuestal navigation property below.
        /// </summary>
        public short IdPresupuestal { get; set; }
    
        public virtual Catalogos_ctPresupuestal Catalogos_ctPresupuestal { get; set; }
        public virtual ICollection<ServicioRequisicionesEventosDetalle> ServicioRequisicionesEventosDetalle { get; set; }
    }

    public class ServiciosctProveedores
    {
        public ServiciosctProveedores()
        {
            // A provider can be referenced both by event detail lines and by service requisitions,
            // so both sets are started empty.
            this.ServicioRequisicionesEventosDetalle = new HashSet<ServicioRequisicionesEventosDetalle>();
            this.ServiciosRequisicionServicios = new HashSet<ServiciosRequisicionServicios>();
        }
    
        public int IdProveedor { get; set; }
        public string NombreProveedor { get; set; }
        public string DomicilioFiscal { get; set; }
        public string RFC { get; set; }
        public string Representante { get; set; }
        public string Telefono { get; set; }
        public string CorreoElectronico { get; set; }
    
        public virtual ICollection<ServicioRequisicionesEventosDetalle> ServicioRequisicionesEventosDetalle { get; set; }
        public virtual ICollection<ServiciosRequisicionServicios> ServiciosRequisicionServicios { get; set; }
    }

    public class ServiciosctServicios
    {
        public ServiciosctServicios()
        {
            this.ServiciosRequisicionServicios = new HashSet<ServiciosRequisicionServicios>();
        }
    
        public int IdServicio { get; set; }
        public string NombreServicio { get; set; }
        public string Descripcion { get; set; }
        public short IdPresupuestal { get; set; }
    
        public virtual Catalogos_ctPresupuestal Catalogos_ctPresupuestal { get; set; }
        public virtual ICollection<ServiciosRequisicionServicios> ServiciosRequisicionServicios { get; set; }
    }

    /// <summary>
    /// The header holds no amount fields, because prices, tax and providers sit on its detail
    /// lines. It is linked to a worker through IdConvenioLaboralTrabajadorCategoria.
    /// </summary>
    public class ServiciosRequisicionEventos
    {
        public ServiciosRequisicionEventos()
        {
            this.ServicioRequisicionesEventosDetalle = new HashSet<ServicioRequisicionesEventosDetalle>();
            this.ServiciosBitacoraEstatusEventos = new HashSet<ServiciosBitacoraEstatusEventos>();
        }
    
        public long IdRequisicionEvento { get; set; }
        public string NumeroOficio { get; set; }
        public System.DateTime FechaCaptura { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string CFDI { get; set; }
        public string Justificacion { get; set; }
        /// <summary>
        /// The uploaded file is kept as raw bytes, with its name and extension stored in separate
        /// columns.
        /// </summary>
        public byte[] Comprobante { get; set; }
        public string NombreArchivo { get; set; }
        public string Extension { get; set; }
    
        public virtual ICollection<ServicioRequisicionesEventosDetalle> ServicioRequisicionesEventosDetalle { get; set; }
        public virtual ICollection<ServiciosBitacoraEstatusEventos> ServiciosBitacoraEstatusEventos { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }

    /// <summary>
    /// This is a service requisition whose amount, tax, provider and budget keys are all
    /// non-nullable on the record itself. Event requisitions keep these values on nullable detail
    /// lines instead.
    /// </summary>
    public class ServiciosRequisicionServicios
    {
        public ServiciosRequisicionServicios()
        {
            this.ServiciosBitacoraEstatusServicios = new HashSet<ServiciosBitacoraEstatusServicios>();
        }
    
        public long IdRequisicionServicio { get; set; }
        public string NumeroOficio { get; set; }
        public System.DateTime FechaCaptura { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string CFDI { get; set; }
        public int IdServicio { get; set; }
        public decimal Importe { get; set; }
        public string Justificacion { get; set; }
        public short IdProgramaticoEstatal { get; set; }
        public short IdFuenteFinanciamiento { get; set; }
        /// <summary>
        /// IVA is a non-nullable int here, while event detail lines use a nullable short.
        /// </summary>
        public int IVA { get; set; }
        public int IdProveedor { get; set; }
        public byte[] Comprobante { get; set; }
        public string NombreArchivo { get; set; }
        public string Extension { get; set; }
    
        public virtual Catalogos_ctFuenteFinanciamiento Catalogos_ctFuenteFinanciamiento { get; set; }
        public virtual Catalogos_ctProgramaticoEstatal Catalogos_ctProgramaticoEstatal { get; set; }
        public virtual Catalogos_ctProgramaticoEstatal Catalogos_ctProgramaticoEstatal1 { get; set; }
        public virtual ICollection<ServiciosBitacoraEstatusServicios> ServiciosBitacoraEstatusServicios { get; set; }
        public virtual ServiciosctProveedores ServiciosctProveedores { get; set; }
        public virtual ServiciosctServicios ServiciosctServicios { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}

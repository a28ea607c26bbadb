using RalmeMex.Entities;

using System.Collections.Generic;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Represents the Reports repositorary interface to do all its CRUD operations.
    /// </summary>
    public interface IReportItemsRepository : IBaseRepository<Entities.ReportItems>
    {
        /// <summary>
        /// Takes no filter argument; the result scope is set by the implementation.
        /// </summary>
        System.Collections.Generic.List<Entities.ReportItems> FetchReportDetails();
    }
}

using System.Collections.Generic;
using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Not a base repository. Templates come from the server and are read here by list key.
    /// </summary>
    public interface IExpiryAlertTemplateRepository
    {
        /// <summary>
        /// Gets the list of Expiry Alert Templates downloaded from Server.
        /// </summary>
        /// <param name="listKey">The list key.</param>
        /// <returns>
        /// It returns the list of Expiry Alert Templates downloaded from Server.
        /// </returns>
        List<ExpiryAlertTemplate> FetchExpiryAlertTemplates(int listKey);
    }
}

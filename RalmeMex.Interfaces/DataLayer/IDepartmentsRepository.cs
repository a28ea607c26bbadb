using RalmeMex.Entities;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// The find methods return Models.Department, not the entity type; the active-department lookup
    /// takes area text ids.
    /// </summary>
    public interface IDepartmentsRepository : IBaseRepository<Entities.Department>
    {
        /// <summary>
        ///     Finds all the locally saved models of Department response model.
        /// </summary>
        /// <returns>List Of Department Response</returns>
        List<RalmeMex.Models.Department> FindAllDepartmentModels();

        /// <summary>
        ///     Find All active departments only
        /// </summary>
        List<RalmeMex.Models.Department> FindAllActiveDepartments(int[] areaTextIds);

        /// <summary>
        /// Saves a whole list of department models at once.
        /// </summary>
        void UpsertAll(List<RalmeMex.Models.Department> departments);
    }
}

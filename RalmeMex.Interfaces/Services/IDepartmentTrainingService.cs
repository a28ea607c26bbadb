using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Training lists come back in the language given by the language code.
    /// </summary>
    public interface IDepartmentTrainingService : IBaseDataService
    {
        /// <summary>
        /// Gets the all departments with trainings.
        /// </summary>
        /// <returns>The all departments with trainings.</returns>
        /// <param name="languageCode">Language code.</param>
        Task<List<TrainingDepartment>> GetAllDepartmentsWithTrainings(string languageCode);
        /// <summary>
        /// Gets the department trainings.
        /// </summary>
        /// <returns>The department trainings.</returns>
        /// <param name="languageCode">Language code.</param>
        /// <param name="departmentName">Department name.</param>
        Task<List<DepartmentTrainingItem>> GetDepartmentTrainings(string languageCode, string departmentName);
    }
}

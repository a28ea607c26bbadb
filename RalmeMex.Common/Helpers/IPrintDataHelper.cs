/*
 * Builds print data asynchronously from department, food item and source page names, returning a
 * string.
 */
using System.Threading.Tasks;

namespace RalmeMex.Common.Helpers
{
    public interface IPrintDataHelper
    {
        Task<string> CreatePrintDataModel(string DepartmentId, string DepartmentName, string FoodItemId,
            string NavigatedFromPageName, string FoodItemName);
    }
}

/*
 * Looks up login policies for a company by name, returned as CompanyBrandLoginModel entries.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface ICompanySelectionService
    {
        Task<List<CompanyBrandLoginModel>> GetPoliciesWithCompanyName(string companyName);
    }
}

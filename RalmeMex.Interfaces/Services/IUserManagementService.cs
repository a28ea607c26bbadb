/*
 * Manages user accounts: lists EBX users, creates, saves, activates and deactivates OktaProfile
 * users, and sets passwords. It also reads or updates B2C user details. Most calls report success
 * as a boolean, while the B2C update returns a list of API responses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface IUserManagementService : IBaseDataService
    {
        Task<List<EBXUser>> GetEBXUsers();
        Task<bool> SaveUserDetails(OktaProfile user);
        Task<bool> ActivateUser(OktaProfile userProfile);
        Task<bool> DeactivateUser(OktaProfile userProfile);
        Task<bool> SetUserPassword(BrateroPasswordChange brateroPasswordChange);
        Task<bool> CreateNewUser(OktaProfile user);
        Task<List<B2CUpdateAPIResponse>> UpdateB2CUserDetailsAsync(OktaProfile user);
        Task<B2CUser> GetB2CUserDetailsAsync(string email);
    }
}

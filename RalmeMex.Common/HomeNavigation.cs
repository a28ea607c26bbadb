/*
 * Home screen destinations without explicit values, so they number 0 to 4 in order from Checklists
 * to FoodServiceIntel.
 */
namespace RalmeMex.Common
{
   
    public enum HomeNavigation
    {
        Checklists, PNP, LobsterInk, CorrectiveAction, FoodServiceIntel
    }
}

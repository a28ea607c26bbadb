/*
 * Converts inventory checklists for event hub submission and download; despite their Async suffix,
 * both members are synchronous.
 */
using RalmeMex.Models;

namespace RalmeMex.Interfaces.Services
{
    public interface IEventhubChecklistDataConversion
    {
        Checklist InventorySubmitChecklistConversionToEventHubAsync(Checklist checklist);
        void InventoryDownloadChecklistConversionToEventHubAsync(Checklist checklist);
    }
}

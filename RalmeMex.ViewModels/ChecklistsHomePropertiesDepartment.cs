/*
 * Gives the shared checklist home properties a department-specific type and interface, without
 * adding any members of its own.
 */
using RalmeMex.Common;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;

public class ChecklistsHomePropertiesDepartment : ChecklistsHomeProperties, IChecklistsHomePropertiesDepartment
{
    /// <summary>
    /// Passes all four injected services unchanged to the base constructor, which holds the
    /// behavior.
    /// </summary>
    public ChecklistsHomePropertiesDepartment(INavigationServiceExtension navigationService,
        ITemplateService templateService, IChecklistMapper checklistMapper,
        INavigationPerformanceMetricsService navigationPerformanceMetricsService)
        : base(navigationService, templateService, checklistMapper, navigationPerformanceMetricsService)
    {
    }
}

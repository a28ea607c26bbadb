/*
 * Drives a department reports screen. It is initialised with a department's detail and then
 * navigates to yesterday's report or the location report.
 */
using RalmeMex.Entities;
using RalmeMex.Models;
using System.Collections.Generic;

namespace RalmeMex.Interfaces
{
    public interface IDepartmentReportsViewModel
    {
        List<Entities.ReportItems> Reports
        {
            get;
            set;
        }

        void OnLoadInitializations(DepartmentReportDetail department);

        void NavigateToYesterdayReport(DepartmentReportDetail departmentPage);

        void NavigateToLocationReport(DepartmentReportDetail departmentPage);
    }
}

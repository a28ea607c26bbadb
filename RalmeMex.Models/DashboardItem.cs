/*
 * Models a dashboard row with a name, a header flag and three units, each holding a name, icon
 * path, month name and number, and score text.
 */
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class DashboardItem : BindableBase
    {
        /// <summary>
        /// All three units are created up front, so bindings start with non-null units.
        /// </summary>
        public DashboardItem()
        {
            ItemUnit1 = new DashboardItemUnit();
            ItemUnit2 = new DashboardItemUnit();
            ItemUnit3 = new DashboardItemUnit();
        }

        public string Name { get; set; }
        public DashboardItemUnit ItemUnit1 { get; set; }
        public DashboardItemUnit ItemUnit2 { get; set; }
        public DashboardItemUnit ItemUnit3 { get; set; }
        public bool IsHeaderItem { get; set; }
    }

    public class DashboardItemUnit
    {
        public string Name { get; set; }
        public string IconPath { get; set; }
        public string MonthName { get; set; }
        public int MonthNumber { get; set; }
        /// <summary>
        /// The score is text, not a number.
        /// </summary>
        public string Score { get; set; }
    }
}

using System.ComponentModel;

namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Role a checklist or a user belongs to. GetDescription gives the text stored in settings and
    /// in checklist rows; the upper-case members give the same text as their mixed-case twins, and
    /// Auditor gives the associate's text, as the sign-in's navigation and the manager home read it.
    /// </summary>
    public enum ChecklistRole
    {
        Associate,
        Manager,
        [Description("Associate")]
        ASSOCIATE,
        [Description("Manager")]
        MANAGER,
        Admin,
        [Description("Associate")]
        Auditor,
        District,
        HOStaff,
        Supervisor
    }
}

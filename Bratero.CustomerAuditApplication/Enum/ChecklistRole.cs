using System.ComponentModel;

namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Role a checklist or a user belongs to. GetDescription gives the text stored in settings and
    /// in checklist rows; the upper-case members give the same text as their mixed-case twins,
    /// Auditor gives the associate's text, as the sign-in's navigation reads it,
    /// and Admin the manager's, the role that the sign-in sets for the store's administrator.
    /// </summary>
    public enum ChecklistRole
    {
        Associate,
        Manager,
        [Description("Associate")]
        ASSOCIATE,
        [Description("Manager")]
        MANAGER,
        [Description("Manager")]
        Admin,
        [Description("Associate")]
        Auditor,
        District,
        HOStaff,
        Supervisor
    }
}

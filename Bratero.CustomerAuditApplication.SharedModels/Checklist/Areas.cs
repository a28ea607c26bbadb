/*
 * Links one area name and its text id to a checklist by ListKey.
 */
namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    public sealed class Areas
    {
        public int ListKey { get; set; }

        public int AreaTextId { get; set; }

        public string Area { get; set; }
    }
}

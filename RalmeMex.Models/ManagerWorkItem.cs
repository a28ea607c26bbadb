/*
 * Describes one accordion entry with a name, count, position and badge image; its plain
 * auto-properties raise no change notifications despite BindableBase.
 */
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class ManagerWorkItem : BindableBase
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public int Index { get; set; }
        public Common.ManagerAccordionType AccordionType { get; set; }
        public bool IsAnyItemExists { get; set; }
        public string BadgeImageSource { get; set; }
    }
}

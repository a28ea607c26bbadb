/*
 * Manager accordion kinds; CriticalItem is 0 and Checklist follows as 1.
 */
namespace RalmeMex.Common {
    public enum ManagerAccordionType {
        CriticalItem = 0,
        Checklist
    }
}

/*
 * Describes one bindable contact-screen row: its contact type, icon, title lines, and active and
 * separator flags.
 */
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class ContactBrateroViewItem : BindableBase
    {
        /// <summary>
        /// Values start at 1, so the default 0 of ContactType matches no named member.
        /// </summary>
        public enum ContactTypeValues
        {
            EMAIL = 1,
            PHONE = 2,
            MESSAGE = 3,
            SERVICE = 4,
            SETTINGS = 5
        }

        public ContactTypeValues ContactType { get; set; }
        public string IconFile { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string SubTitle2 { get; set; }
        public bool IsActive { get; set; }
        public bool IsSeparatorVisible { get; set; }

    }

}

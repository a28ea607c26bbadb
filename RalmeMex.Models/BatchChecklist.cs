/*
 * Pairs one checklist with a device identifier string.
 */
namespace RalmeMex.Models
{
    public class BatchChecklist
    {
        public Checklist Checklist { get; set; }

        public string DeviceId { get; set; }
    }
}

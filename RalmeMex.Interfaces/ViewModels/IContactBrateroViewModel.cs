namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Defines the <see cref="IContactBrateroViewModel" />
    /// </summary>
    public interface IContactBrateroViewModel
    {
        /// <summary>
        /// Gets or sets the SupportUrl
        /// </summary>
        string SupportUrl { get; set; }

        /// <summary>
        /// Gets or sets the ServiceRequestUrl
        /// </summary>
        string ServiceRequestUrl { get; set; }

    }
}

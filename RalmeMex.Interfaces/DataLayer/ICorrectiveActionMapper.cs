namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Provides methods for mapping corrective actions.
    /// </summary>
    public interface ICorrectiveActionMapper
    {
        /// <summary>
        /// Maps the <see cref="Models.CorrectiveAction"/> model to the corresponding entity.
        /// </summary>
        /// <param name="model">Object of the corrective action model</param>
        /// <returns>
        /// <see cref="Entities.CorrectiveAction"/> object.
        /// </returns>
        Entities.CorrectiveAction Map(Models.CorrectiveAction model);

        /// <summary>
        /// Maps the <see cref="Entities.CorrectiveAction"/> entity to the corresponding model.
        /// </summary>
        /// <param name="entity">Corrective action entity object.</param>
        /// <returns>
        /// <see cref="Models.CorrectiveAction"/> object.
        /// </returns>
        Models.CorrectiveAction Map(Entities.CorrectiveAction entity);
    }
}

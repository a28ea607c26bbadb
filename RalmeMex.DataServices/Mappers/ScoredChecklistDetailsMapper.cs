/*
 * Copies scored checklist details between the Models and Entities types, field for field in both
 * directions, creating a new object on each call.
 */
using RalmeMex.Entities;
using EntityModel = RalmeMex.Entities;
using RalmeMex.Models;
using ModelModel = RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public class ScoredChecklistDetailsMapper
    {
        /// <summary>
        /// Model to entity over six fields: SubmittedListId, InstanceIdentifier, Elected,
        /// MustBeScored, AutoListInstanceIdentifier and HolidayExceptionChklstExpiration. There is
        /// no null check, so a null argument throws a NullReferenceException.
        /// </summary>
        public static EntityModel.ScoredChecklistDetails Map(ModelModel.ScoredChecklistDetails scoredChecklistDetails)
        {
            return new EntityModel.ScoredChecklistDetails
            {
                SubmittedListId= scoredChecklistDetails.SubmittedListId,
                InstanceIdentifier= scoredChecklistDetails.InstanceIdentifier,
                Elected = scoredChecklistDetails.Elected,
                MustBeScored = scoredChecklistDetails.MustBeScored,
                AutoListInstanceIdentifier = scoredChecklistDetails.AutoListInstanceIdentifier,
                HolidayExceptionChklstExpiration = scoredChecklistDetails.HolidayExceptionChklstExpiration
            };
        }

        /// <summary>
        /// Entity to model over the same six fields. The overload is chosen by the argument's
        /// static type, so passing a bare null literal needs a cast to pick one.
        /// </summary>
        public static ModelModel.ScoredChecklistDetails Map(EntityModel.ScoredChecklistDetails scoredChecklistDetails)
        {
            return new ModelModel.ScoredChecklistDetails
            {
                SubmittedListId = scoredChecklistDetails.SubmittedListId,
                InstanceIdentifier = scoredChecklistDetails.InstanceIdentifier,
                Elected = scoredChecklistDetails.Elected,
                MustBeScored = scoredChecklistDetails.MustBeScored,
                AutoListInstanceIdentifier = scoredChecklistDetails.AutoListInstanceIdentifier,
                HolidayExceptionChklstExpiration = scoredChecklistDetails.HolidayExceptionChklstExpiration
            };
        }
    }
}

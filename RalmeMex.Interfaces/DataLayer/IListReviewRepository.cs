/*
 * Keeps list review entities and hands out models, including the ones not yet synced.
 */
using System.Collections.Generic;
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface IListReviewRepository : IBaseRepository<Entities.ListReview>
    {
        /// <summary>
        /// Finds all unsynced list review models.
        /// </summary>
        List<Models.ListReview> FindUnsyncedListReviewModels();

        /// <summary>
        /// The instance identifier is optional and defaults to null.
        /// </summary>
        void UpsertAll(List<RalmeMex.Models.ListReview> listReviews, string instanceIdentifier = null);

        void DeleteAll(List<RalmeMex.Models.ListReview> listReviews);
    }
}

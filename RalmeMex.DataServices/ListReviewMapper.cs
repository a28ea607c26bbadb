/*
 * Converts ListReview records between the storage entity and the app model, in both directions,
 * for single items and for lists. Each direction copies the same six fields one to one, and a null
 * input always gives a null result.
 */
using System.Collections.Generic;
using RalmeMex.Entities;

namespace RalmeMex.DataServices
{ 
  public class ListReviewMapper
    {
        /// <summary>
        /// Keeps order and count. A null item in the list becomes a null entry in the result,
        /// because the single-item overload returns null for it.
        /// </summary>
        public static List<Entities.ListReview> Map(List<Models.ListReview> models)
        {
            if (models == null)
                return null;

            List<Entities.ListReview> listListReviews = new List<Entities.ListReview>();
            foreach (var modelListReview in models)
            {
                listListReviews.Add(Map(modelListReview));
            }
            return listListReviews;
        }

        public static List<Models.ListReview> Map(List<Entities.ListReview> entityListReviews)
        {
            if (entityListReviews == null)
                return null;

            List<Models.ListReview> listListReviews = new List<Models.ListReview>();
            foreach (var entityListReview in entityListReviews)
            {
                listListReviews.Add(Map(entityListReview));
            }
            return listListReviews;
        }

        public static Models.ListReview Map(Entities.ListReview entity)
        {
            if (entity == null)
                return null;

            // A field added to either ListReview class must be added here and in the reverse
            // mapping below, or it is lost on each round trip.
            var model = new Models.ListReview
            {
                InstanceIdentifier = entity.InstanceIdentifier,
                ParentInstanceIdentifier = entity.ParentInstanceIdentifier,
                ReviewerName = entity.ReviewerName,
                ReviewedDate = entity.ReviewedDate,
                IsSynced = entity.IsSynced,
                Comment = entity.Comment

            };


            return model;
        }
        public static Entities.ListReview Map(Models.ListReview model)
        {
            if (model == null)
                return null;

            var entity = new Entities.ListReview
            {
                InstanceIdentifier = model.InstanceIdentifier,
                ParentInstanceIdentifier = model.ParentInstanceIdentifier,
                ReviewerName = model.ReviewerName,
                ReviewedDate = model.ReviewedDate,
                IsSynced = model.IsSynced,
                Comment = model.Comment
            };


            return entity;
        }


    }
}

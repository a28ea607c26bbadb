/*
 * Stores ListReview entities keyed by InstanceIdentifier and converts them to and from ListReview
 * models through ListReviewMapper. Callers can delete a given set of reviews, list those not yet
 * synced, or save a batch. In a batch, a review is updated when a stored row has the same
 * identifier, reviewer name and reviewed date, and is inserted otherwise.
 */
using System;
using Bratero.CustomerAuditApplication;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class ListReviewRepository : BaseRespository<ListReview>, IListReviewRepository
    {        
        public ListReviewRepository(ISqlite sqlite)
            : base(sqlite)
        {
            TableName = "ListReview";
            PrimaryKeyName = "InstanceIdentifier";
            ForeignKeyName = "ParentInstanceIdentifier";
        }

        /// <summary>
        /// Deletes each given review on its own after mapping the models to entities; reviews not
        /// in the list stay.
        /// </summary>
        public void DeleteAll(List<RalmeMex.Models.ListReview> listReviews)
        {
            List<ListReview> listReviewEntities = ListReviewMapper.Map(listReviews);
            foreach (ListReview item in listReviewEntities)
            {
                Delete(item);
            }
        }


        public List<RalmeMex.Models.ListReview> FindUnsyncedListReviewModels()
        {
            PerfLogger.StartLog($"{"ListReviewStorageService.FindUnsyncedListReviewModels()"}",
                    $"Start {"ListReviewStorageService.FindUnsyncedListReviewModels()"}");
            List<RalmeMex.Models.ListReview> returnItems = null;
            try
            {
                // Keeps only rows whose IsSynced is false; on an exception the error is logged and
                // null is returned.
                returnItems = ListReviewMapper.Map(GetTable().Where(i => i.IsSynced == false).ToList());
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(FindUnsyncedListReviewModels));
            }
            PerfLogger.EndLog($"{"ListReviewStorageService.Delete(string id, StorageKeyType keyType)"}",
                    $"End {"ListReviewStorageService.FindUnsyncedListReviewModels()"}");
            return returnItems;
        }

        /// <summary>
        /// Reviews with a null or empty InstanceIdentifier are skipped. Errors are logged and not
        /// thrown, and they stop the loop; reviews handled before the failure are not undone here.
        /// </summary>
        public void UpsertAll(List<RalmeMex.Models.ListReview> listReviews, string instanceIdentifier = null)
        {
            PerfLogger.StartLog($"{"ListReviewStorageService.UpsertAll"}",
                    $"Start {"ListReviewStorageService.UpsertAll)"}");
            try
            {
                foreach (RalmeMex.Models.ListReview item in listReviews)
                {
                    ListReview listReviewEntity = ListReviewMapper.Map(item);
                    if (!string.IsNullOrEmpty(item.InstanceIdentifier))
                    {
                        // The match uses the review's own identifier: a stored row A by reviewer X
                        // on date D is updated by an incoming A/X/D, while an incoming A/Y/D is
                        // inserted.
                        if (FindAll(item.InstanceIdentifier, StorageKeyType.PrimaryKey).Any(i => i.ReviewerName == item.ReviewerName &&
                                                                      i.ReviewedDate == item.ReviewedDate))
                        {
                            Update(listReviewEntity);
                        }
                        else
                        {

                            // The override applies only to inserts, so a matched review keeps its
                            // identifier; the lookup above still used the review's original
                            // identifier.
                            if (!string.IsNullOrEmpty(instanceIdentifier))
                            {
                                listReviewEntity.InstanceIdentifier = instanceIdentifier;
                            }

                            Insert(listReviewEntity);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(UpsertAll));
            }
            PerfLogger.EndLog($"{"ListReviewStorageService.UpsertAll"}",
                    $"End {"ListReviewStorageService.UpsertAll"}");
        }
    }
}

/*
 * Converts inventory checklists between a question-based shape, where each question holds a nested
 * Products list, and a product-based shape. In the product-based shape, ProductName entries carry
 * flat product fields plus single-item SKU and QuantityOnHand lists. The download conversion
 * builds Questions from ProductName, and the submit conversion does the reverse before the
 * checklist is posted. Both conversions change the checklist passed in; the ChecklistList wrapper
 * only points at it. Despite their names, both methods run synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;

namespace RalmeMex.DataServices
{
    public class EventhubChecklistDataConversion : IEventhubChecklistDataConversion
    {
        /// <summary>
        /// Each ProductName entry becomes a question, and each question gets a one-item Products
        /// list built from its own flat fields.
        /// </summary>
        public void InventoryDownloadChecklistConversionToEventHubAsync(Checklist checklist)
        {
            PerfLogger.StartLog(nameof(EventhubChecklistDataConversion) + "." + nameof(InventoryDownloadChecklistConversionToEventHubAsync), "Start InventoryDownloadChecklistConversionToEventHubAsync");

            var checklistDownload = new ChecklistList
            {
                Checklist = checklist
            };

            if (checklistDownload.Checklist.ProductName.Count() > 0)
            {
                // Preparing the Downloaded checklist for Remote log
                foreach (var productName in checklistDownload.Checklist.ProductName)
                {
                    // Entries from the server, or those without a question text id, take the
                    // product text id and the first ListTypeText text as their question type; e.g.
                    // QuestionTextId 0 with ProductTextId 42 becomes 42.
                    if (checklist.SubmitStatus == "Server"
                        || productName.QuestionTextId == 0)
                    {
                        productName.QuestionTextId = productName.ProductTextId;
                        productName.QuestionType = checklistDownload.Checklist.ListTypeText[0].Text;
                    }

                    // Rebuilt on every pass from the full ProductName list, so after the loop
                    // Questions holds the same objects in the same order; the objects are shared,
                    // not copied.
                    checklist.Questions = new System.Collections.ObjectModel.ObservableCollection<ChecklistQuestion>(checklist.ProductName.ToList());
                }
                //Build the Products of each question
                try
                {
                    if ((checklistDownload.Checklist.ProductName.Count() > 0) && (checklistDownload.Checklist.Questions.Count() > 0))
                    {
                        foreach (var name in checklistDownload.Checklist.Questions)
                        {
                            name.Products = new List<Products>();
                            // The nested product takes the first SKU name and the first
                            // recommended on-hand text, or an empty string when those lists are
                            // null or empty; a null SingleLineText becomes "0".
                            var productsNew = new Products
                            {
                                ProductKey = name.ProductKey,
                                ProductSort = name?.ProductSort,
                                ProductType = name?.ProductType,
                                ProductTextId = name.ProductTextId,
                                UnitofMeasureText = name?.UnitofMeasureText,
                                SKUTextName =
                                    (name.SKU != null && name.SKU.Count > 0)
                                        ? name.SKU[0]?.SKUTextName
                                        :
                                        string.Empty,
                                IsCritical = name?.IsCritical,
                                RecommendedOnHandText =
                                    (name.QuantityOnHand != null && name.QuantityOnHand.Count > 0)
                                        ? name.QuantityOnHand[0]?.RecommendedOnHandText
                                        :
                                        string.Empty,
                                IsAnswered = name.IsAnswered,
                                RecommendedOrder = name?.RecommendedOrder,
                                ListQuestionKey = name.Id,
                                SingleLineText = name.SingleLineText != null ? name.SingleLineText : "0"
                            };
                            name.Products.Add(productsNew);
                        }
                        // Clearing ProductName leaves the questions intact because Questions is a
                        // separate collection holding the same objects.
                        checklistDownload.Checklist.ProductName.Clear();
                    }
                }
                catch (IndexOutOfRangeException e)
                {
                    // Errors here are logged and swallowed, so questions processed before the
                    // failure keep their new Products while later ones do not.
                    e.Log(GetType().FullName, "InventoryDownloadChecklistConversionToEventHubAsync");
                }
                catch (Exception e)
                {
                    e.Log(GetType().FullName, "InventoryDownloadChecklistConversionToEventHubAsync");
                }
            }
        }

        /// <summary>
        /// Flattens each question's first product into its own fields, moves the questions into
        /// ProductName, then empties Questions and every Products list.
        /// </summary>
        public Checklist InventorySubmitChecklistConversionToEventHubAsync(Checklist checklist)
        {
            PerfLogger.StartLog(nameof(EventhubChecklistDataConversion) + "." + nameof(InventorySubmitChecklistConversionToEventHubAsync), "Start InventorySubmitChecklistConversionToEventHubAsync");

            var checklistSubmit = new ChecklistList
            {
                Checklist = checklist
            };
            // The Products index; it is reset for each question, since each question holds a
            // single product.
            int localKey = 0;
            if (checklistSubmit.Checklist.Questions.Count() > 0)
            {
                foreach (var name in checklistSubmit.Checklist.Questions)
                {
                    // Copy List<Questions> to List<ProductName>
                    checklist.ProductName = checklist.Questions.ToList();
                }

                //// Preparing the checklist for Remote log
                try
                {
                    foreach (var name in checklist.ProductName)
                    {
                        localKey = 0;
                        // A question with an empty Products list throws at this index, which the
                        // handlers below log and rethrow.
                        name.ProductKey = name.Products[localKey].ProductKey;
                        name.ProductSort = name.Products[localKey]?.ProductSort;
                        name.ProductType = name.Products[localKey]?.ProductType;
                        name.ProductTextId = name.Products[localKey].ProductTextId;
                        name.UnitofMeasureText = name.Products[localKey]?.UnitofMeasureText;
                        name.IsCritical = name.Products[localKey]?.IsCritical;
                        name.RecommendedOnHandText = name.Products[localKey]?.RecommendedOnHandText;
                        name.SKUTextName = name.Products[localKey]?.SKUTextName;
                        // The first response value, if any, becomes the on-hand quantity.
                        name.QuantityOnHandText = name.QuestionResponses?.FirstOrDefault()?.ResponseValue;
                        // Each question ends with exactly one SKU and one QuantityOnHand entry,
                        // replacing any earlier lists; e.g. a first response of "5" sets
                        // QuantityOnHandText to "5" on both the question and its QuantityOnHand
                        // entry.
                        name.SKU = new List<SKU>();
                        var skuNew = new SKU
                        {
                            SKUTextName = name.SKUTextName
                        };
                        name.SKU.Add(skuNew);
                        name.QuantityOnHand = new List<QuantityOnHand>();
                        var quantityOnHandNew = new QuantityOnHand
                        {
                            RecommendedOnHandText = name?.RecommendedOnHandText,
                            QuantityOnHandText = name.QuestionResponses?.FirstOrDefault()?.ResponseValue,
                            RecommendedOrder = name.RecommendedOrder

                        };
                        name.QuantityOnHand.Add(quantityOnHandNew);
                        localKey++;
                    }

                }
                catch (IndexOutOfRangeException e)
                {
                    // Both handlers log and rethrow, so a checklist whose copy failed midway keeps
                    // its questions and is not sent half converted.
                    e.Log(GetType().FullName, "InventorySubmitChecklistConversionToEventHubAsync");
                    throw;
                }
                catch (Exception e)
                {
                    e.Log(GetType().FullName, "InventorySubmitChecklistConversionToEventHubAsync");
                    throw;
                }
            }
            // After flattening, every Products list is emptied and Questions is cleared, so
            // product data survives only in the flat fields of the ProductName entries. For
            // example, three questions end as three ProductName entries and an empty Questions.
            if ((checklistSubmit.Checklist.ProductName.Count() > 0) && (checklistSubmit.Checklist.Questions.Count() > 0))
            {
                //Clearing Products in Questions
                foreach (var name in checklistSubmit.Checklist.Questions)
                {
                    name.Products.Clear();
                }
                checklistSubmit.Checklist.Questions.Clear();
            }
            PerfLogger.EndLog(nameof(EventHubService) + ".CleanUpSubmittableChecklistIfNeeded", "End CleanUpSubmittableChecklistIfNeeded");
            // Returns the same instance that was passed in, already changed.
            return checklist;
        }


    }
}

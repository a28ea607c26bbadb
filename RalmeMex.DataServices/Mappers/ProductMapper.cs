/*
 * Copies products between the storage entity and the app model, using the same sixteen fields
 * under the same names in both directions.
 */
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// The class is not static, but it holds only static methods, which are called through the type
    /// name.
    /// </summary>
    public class ProductMapper
    {
        /// <summary>
        /// Entity to model; a null entity gives null. Answer-related fields such as IsAnswered,
        /// QuantityOnHand and RecommendedOrder are copied like all the others, so a product read
        /// back has them as they were stored.
        /// </summary>
        public static RalmeMex.Models.Products MapProductsModel(Entities.Products entityProducts)
        {
            if (entityProducts == null)
                return null;

            return new RalmeMex.Models.Products
            {
                ProductKey = entityProducts.ProductKey,
                ProductSort = entityProducts.ProductSort,
                ProductType = entityProducts.ProductType,
                ListQuestionKey = entityProducts.ListQuestionKey,
                ProductTextId = entityProducts.ProductTextId,
                SKUTextName = entityProducts.SKUTextName,
                UnitofMeasureText = entityProducts.UnitofMeasureText,
                RecommendedOnHandText = entityProducts.RecommendedOnHandText,
                IsCritical = entityProducts.IsCritical,
                DateTime = entityProducts.DateTime,
                ProductText = entityProducts.ProductText,
                IsAnswered = entityProducts.IsAnswered,
                RecommendedOrder = entityProducts.RecommendedOrder,
                QuantityOnHand = entityProducts.QuantityOnHand,
                IsReadOnly = entityProducts.IsReadOnly,
                SingleLineText = entityProducts.SingleLineText
            };
        }

        /// <summary>
        /// Model to entity; a null model gives null. Its field list is the same as
        /// MapProductsModel, so a round trip returns the same values. A field added to one method
        /// must also be added to the other, or it is lost on the round trip.
        /// </summary>
        public static Entities.Products MapProductsEntity(RalmeMex.Models.Products modelProducts)
        {
            if (modelProducts == null)
                return null;
            return new Entities.Products
            {
                ProductKey = modelProducts.ProductKey,
                ProductSort = modelProducts.ProductSort,
                ProductType = modelProducts.ProductType,
                ListQuestionKey = modelProducts.ListQuestionKey,
                ProductTextId = modelProducts.ProductTextId,
                SKUTextName = modelProducts.SKUTextName,
                UnitofMeasureText = modelProducts.UnitofMeasureText,
                RecommendedOnHandText = modelProducts.RecommendedOnHandText,
                IsCritical = modelProducts.IsCritical,
                DateTime = modelProducts.DateTime,
                ProductText = modelProducts.ProductText,
                IsAnswered = modelProducts.IsAnswered,
                RecommendedOrder = modelProducts.RecommendedOrder,
                QuantityOnHand = modelProducts.QuantityOnHand,
                IsReadOnly = modelProducts.IsReadOnly,
                SingleLineText = modelProducts.SingleLineText
            };
        }
    }
}

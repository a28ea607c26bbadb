/*
 * Copies tag records, either converting a Tags entity into a Tags model or copying a Tags entity
 * into a new entity. The aliases are reversed from their names: ModelToEntity names the Entities
 * namespace.
 */
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces.DataLayer;
using ModelToEntity = RalmeMex.Entities;
using EntityToModel = RalmeMex.Models;
using RalmeMex.Common;
namespace RalmeMex.DataServices.Mappers
{
    public static class TagsTemplateMapper
    {
        /// <summary>
        /// Entity to model over five fields: TagTextId, TagTypeId, MappingId, TagName and
        /// TriggerQuestionID. A null template throws a NullReferenceException.
        /// </summary>
        public static EntityToModel.Tags MaptagsModel(ModelToEntity.Tags template)
        {
            return new EntityToModel.Tags
            { 
                TagTextId  = template.TagTextId,
                TagTypeId = template.TagTypeId,
                MappingId = template.MappingId,
                TagName = template.TagName,
                TriggerQuestionID=template.TriggerQuestionID
            };
        }

        /// <summary>
        /// Takes and returns the entity type, so the result is a separate entity object with the
        /// same five values, not a converted model.
        /// </summary>
        public static ModelToEntity.Tags MapTagsEntity(ModelToEntity.Tags template)
        {
            return new ModelToEntity.Tags
            {
              TagTextId = template.TagTextId,
              TagTypeId = template.TagTypeId,
              MappingId = template.MappingId,
              TagName = template.TagName,
              TriggerQuestionID=template.TriggerQuestionID
            };
        }
    }
}

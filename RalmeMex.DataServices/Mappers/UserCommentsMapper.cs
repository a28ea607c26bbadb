/*
 * Converts user comments between the Models and Entities types. The entity keeps the comment
 * timestamp as text, so each direction formats or parses it.
 */
using System;
using RalmeMex.Models;
using RalmeMex.Entities;
using ModelModel = RalmeMex.Models;
using EntityModel = RalmeMex.Entities;

namespace RalmeMex.DataServices.Mappers
{
    public static class UserCommentsMapper
    {
        public static EntityModel.UserComments Map(ModelModel.UserComments model)
        {
            // A null model gives null.
            if(model == null)
                return null;

            // The "s" format writes the sortable pattern yyyy-MM-ddTHH:mm:ss with no fractional
            // seconds and no offset, so milliseconds and the DateTime kind are lost when the text
            // is stored.
            return new EntityModel.UserComments
            {
                CommentText = model.CommentText,
                ImageFileName = model.ImageFileName,
                PhotoLocalPath = model.PhotoLocalPath,
                CommentTimestamp = model.CommentTimestamp.ToString("s"),
                CommentUser = model.CommentUser,
                ChecklistPK = model.ChecklistPK,
                QuestionPK = model.QuestionPK,                
                Key = model.Key,
            };
        }

        public static ModelModel.UserComments Map(EntityModel.UserComments entity, bool fetchRelatedTable = true)
        {
            // A null entity gives null.
            if (entity == null)
                return null;

            // Convert.ToDateTime parses the stored text using the current culture. Text in the
            // sortable form above reads back to the same second, with kind Unspecified. A null
            // string gives DateTime.MinValue, and text that cannot be parsed throws a
            // FormatException.
            return new ModelModel.UserComments
            {
                CommentText = entity.CommentText,
                ImageFileName = entity.ImageFileName,
                PhotoLocalPath = entity.PhotoLocalPath,
                CommentTimestamp = Convert.ToDateTime(entity.CommentTimestamp),
                CommentUser = entity.CommentUser,
                ChecklistPK = entity.ChecklistPK,
                QuestionPK = entity.QuestionPK,
                Key = entity.Key,
            };
        }
    }
}

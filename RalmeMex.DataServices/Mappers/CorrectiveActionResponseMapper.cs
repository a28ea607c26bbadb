/*
 * Converts corrective action responses between model and entity in both directions, with a null
 * input returning null. The entity keeps two values as strings. The timestamp is written in the
 * "s" sortable pattern and parsed back with Convert.ToDateTime. The list of response values is
 * joined into one string with the "\t\n\t" separator and split on that same separator when read
 * back.
 */
using System.Linq;
using System;

namespace RalmeMex.DataServices.Mappers
{
    public class CorrectiveActionResponseMapper
    {
        public static Entities.CorrectiveActionResponse Map(Models.CorrectiveActionResponse model)
        {
            if (model == null)
            {
                return null;
            }

            // The "s" format gives yyyy-MM-ddTHH:mm:ss with no fraction and no offset, so
            // sub-second precision and time zone information are dropped when stored.
            var entity = new Entities.CorrectiveActionResponse
            {
                CorrectiveActionResponseTimestamp = model.CorrectiveActionResponseTimestamp.ToString("s"),
                CorrectiveActionResponseUser = model.CorrectiveActionResponseUser,
                CorrectiveActionImageFileName = model.CorrectiveActionImageFileName,
                QuestionResponsePK = model.QuestionResponsePK,
                IsDynamicCorrectiveAction = model.IsDynamicCorrectiveAction,
                FoodItemCorrectiveActionId = model.FoodItemCorrectiveActionId,
                TriggerQuestionID = model.TriggerQuestionID
            };

            // A null list and an empty list are both stored as null.
            entity.CorrectiveActionResponseValues = null;

            if ((model.CorrectiveActionResponseValues != null) && model.CorrectiveActionResponseValues.Any())
            {
                // For example, the values ["a","b"] become the single string "a\t\n\tb". A value
                // that itself contains "\t\n\t" would split into extra items when read back.
                entity.CorrectiveActionResponseValues = string.Join("\t\n\t", model.CorrectiveActionResponseValues.ToArray());
            }

            return entity;
        }

        public static Models.CorrectiveActionResponse Map(Entities.CorrectiveActionResponse entity, bool fetchRelatedTable = true)
        {
            if (entity == null)
            {
                return null;
            }

            var model = new Models.CorrectiveActionResponse
            {
                CorrectiveActionResponseTimestamp = Convert.ToDateTime(entity.CorrectiveActionResponseTimestamp),
                CorrectiveActionResponseUser = entity.CorrectiveActionResponseUser,
                CorrectiveActionImageFileName = entity.CorrectiveActionImageFileName,
                QuestionResponsePK = entity.QuestionResponsePK,
                CorrectiveActionResponseValues = null,
                IsDynamicCorrectiveAction = entity.IsDynamicCorrectiveAction,
                FoodItemCorrectiveActionId = entity.FoodItemCorrectiveActionId,
                TriggerQuestionID = entity.TriggerQuestionID
            };

            // A null or empty stored string leaves the list null. This means a list holding one
            // empty string, which joins to "", comes back as null rather than [""].
            if (!string.IsNullOrEmpty(entity.CorrectiveActionResponseValues))
            {
                // StringSplitOptions.None keeps empty items, so "a\t\n\t\t\n\tb" yields
                // ["a","","b"].
                model.CorrectiveActionResponseValues = entity.CorrectiveActionResponseValues.Split(new string[] { "\t\n\t" }, StringSplitOptions.None).ToList();
            }

            return model;
        }
    }
}

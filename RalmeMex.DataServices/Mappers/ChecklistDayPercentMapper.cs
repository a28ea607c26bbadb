/*
 * Flattens a checklist day-percent model into one storage row and rebuilds it again. The model
 * holds two nested ChecklistPercentComplete objects, Days7 and Days30; going to the entity their
 * three values each become six flat columns, and going back two new nested objects are built from
 * those columns. LastModified is copied both ways, and null input gives null output in either
 * direction.
 */
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public static class ChecklistDayPercentMapper
    {
        /// <summary>
        /// Maps the specified model.
        /// </summary>
        /// <returns>The map.</returns>
        /// <param name="model">Model.</param>
        public static Entities.ChecklistDayPercent Map(ChecklistDayPercent model)
        {
            if (model == null)
            {
                return null;
            }

            // Both Days7 and Days30 must be non-null here, since their members are read without a
            // check. Example: Days7 with PercentComplete 80, Goal 90 and GoalDelta -10 becomes
            // Days7PercentComplete 80, Days7Goal 90 and Days7GoalDelta -10.
            var entity = new Entities.ChecklistDayPercent
            {
                Days7PercentComplete = model.Days7.PercentComplete,
                Days7Goal = model.Days7.Goal,
                Days7GoalDelta = model.Days7.GoalDelta,
                Days30PercentComplete = model.Days30.PercentComplete,
                Days30Goal = model.Days30.Goal,
                Days30GoalDelta = model.Days30.GoalDelta,
                LastModified = model.LastModified,
            };

            return entity;
        }

        /// <summary>
        /// Maps the specified entity.
        /// </summary>
        /// <returns>The map.</returns>
        /// <param name="entity">Entity.</param>
        /// <param name="fetchRelatedTable">If set to <c>true</c> fetch related table.</param>
        /// <param name="forCurrentLanguageOnly">If set to <c>true</c> return model only for current language</param>
        public static ChecklistDayPercent Map(Entities.ChecklistDayPercent entity, bool fetchRelatedTable = true, bool forCurrentLanguageOnly = true)
        {
            if (entity == null)
            {
                return null;
            }

            // Columns are regrouped by prefix: the Days7 columns fill Days7 and the Days30 columns
            // fill Days30.
            var model = new ChecklistDayPercent
            {
                Days7 = new ChecklistPercentComplete
                {
                    PercentComplete = entity.Days7PercentComplete,
                    Goal = entity.Days7Goal,
                    GoalDelta = entity.Days7GoalDelta
                },
                Days30 = new ChecklistPercentComplete
                {
                    PercentComplete = entity.Days30PercentComplete,
                    Goal = entity.Days30Goal,
                    GoalDelta = entity.Days30GoalDelta
                },
                LastModified = entity.LastModified,
            };

            return model;
        }
    }
}

/*
 * Converts critical item corrective actions between model and entity in both directions, returning
 * null for a null input. Each overload creates an empty target and lets CustomMapper.Map copy the
 * values into it.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public static class CriticalItemCorrectiveActionMapper
    {

        public static Entities.CriticalItemCorrectiveAction Map(Models.CriticalItemCorrectiveAction model)
        {

            if (model == null)
            {
                return null;
            }

            var entity = new Entities.CriticalItemCorrectiveAction();
            // CustomMapper.Map fills the new instance in place. The source is passed first and the
            // new target second, which is the same order as in the reverse overload.
            CustomMapper.Map(model, entity);
            return entity;
        }

        public static Models.CriticalItemCorrectiveAction Map(Entities.CriticalItemCorrectiveAction entity, bool fetchRelatedTable = true)
        {
            if (entity == null)
            {
                return null;
            }

            var model = new Models.CriticalItemCorrectiveAction();
            CustomMapper.Map(entity, model);
            return model;
        }
    }
}

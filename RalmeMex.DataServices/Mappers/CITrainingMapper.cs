/*
 * Converts training records between Models.CITraining and the entity CITraining in both
 * directions, handing all property copying to CustomMapper.Map. A null input returns null instead
 * of an empty object.
 */
using RalmeMex.Common;
using RalmeMex.Entities;
using System.Collections.Generic;

namespace RalmeMex.DataServices.Mappers
{
    public static class CITrainingMapper
    {
        public static CITraining Map(Models.CITraining model)
        {
            if (model == null) return null;
            var entity = new CITraining();
            CustomMapper.Map(model, entity);
            return entity;
        }

        public static List<Models.CITraining> Map(List<CITraining> entities, bool fetchRelatedTable = true)
        {
            if (entities == null) return null;

            var dvmList = new List<Models.CITraining>();
            // Each element goes through the single-entity overload, so the output keeps the input
            // order and a null element becomes a null entry.
            foreach (var entity in entities)
                dvmList.Add(Map(entity, fetchRelatedTable));
            return dvmList;
        }

        public static Models.CITraining Map(CITraining entity, bool fetchRelatedTable = true)
        {
            if (entity == null) return null;

            var dvm = new Models.CITraining();

            CustomMapper.Map(entity, dvm);

            return dvm;
        }
    }
}

/*
 * Converts departments between the storage entity and the app model, one at a time or as whole
 * lists. The list overloads call the single-item overloads element by element, so a null list
 * gives null and a null element gives a null entry at the same position. The two directions do not
 * mirror each other: only the model side gets a Name, and it is filled from ListAreaText.
 */
using RalmeMex.Entities;
using System.Collections.Generic;
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public static class DepartmentMapper
    {
        /// <summary>
        /// Model to entity: the model's Name is not carried over, so a round trip keeps the name
        /// only through ListAreaText.
        /// </summary>
        public static Entities.Department Map(RalmeMex.Models.Department model)
        {
            if (model == null)
            {
                return null;
            }

            return new Entities.Department
            {
                ListAreaName = model.ListAreaName,
                ListAreaTextId = model.ListAreaTextId,
                IconUpdatedDateTime = model.IconUpdatedDateTime,
                IconUri = model.IconUri,
                CustomIconLocalPath = model.CustomIconLocalPath,
                ListAreaText = model.ListAreaText,
            };
        }

        public static List<RalmeMex.Models.Department> Map(List<Entities.Department> entityDepartments)
        {
            if (entityDepartments == null)
                return null;

            List<RalmeMex.Models.Department> modelDepts = new List<RalmeMex.Models.Department>();

            foreach (var department in entityDepartments)
                modelDepts.Add(Map(department));

            return modelDepts;
        }

        public static List<Entities.Department> Map(List<RalmeMex.Models.Department> modelDepts)
        {
            if (modelDepts == null)
                return null;

            List<Entities.Department> entityDepts = new List<Entities.Department>();

            foreach (var dept in modelDepts)
                entityDepts.Add(Map(dept));

            return entityDepts;
        }

        /// <summary>
        /// Entity to model: ListAreaText feeds both ListAreaText and Name, so the two always match
        /// on a mapped model.
        /// </summary>
        public static RalmeMex.Models.Department Map(Entities.Department entity)
        {
            if (entity == null)
                return null;

            return new RalmeMex.Models.Department
            {
                ListAreaName = entity.ListAreaName,
                ListAreaTextId = entity.ListAreaTextId,
                IconUpdatedDateTime = entity.IconUpdatedDateTime,
                IconUri = entity.IconUri,
                CustomIconLocalPath = entity.CustomIconLocalPath,
                ListAreaText = entity.ListAreaText,
                Name = entity.ListAreaText,
            };
        }

    }
}

/*
 * Converts notification action log records between model and entity; the entity holds the action
 * timestamp as text.
 */
using RalmeMex.Entities;
using RalmeMex.Models;
using System;

namespace RalmeMex.DataServices.Mappers
{
    public static class NotificationActionLogMapper
    {
        public static Entities.NotificationActionLog Map(RalmeMex.Models.NotificationActionLog model)
        {
            if (model == null)
                return null;

            // ActionTimestamp is written with the parameterless ToString, so the text follows the
            // current culture's date format.
            return new Entities.NotificationActionLog
            {
                Key = model.Key,
                NotificationMessageId = model.NotificationMessageId,
                LocationIdentifier = model.LocationIdentifier,
                User = model.User,
                Action = model.Action,
                ActionTimestamp = model.ActionTimestamp.ToString()
            };
        }

        public static RalmeMex.Models.NotificationActionLog Map(Entities.NotificationActionLog entity, bool fetchRelatedTable = true)
        {
            if (entity == null)
                return null;

            var timestamp = DateTime.Now;
            // TryParse reads that text in the current culture, so an unreadable value does not
            // throw. The text parses back only if it was written under a compatible culture.
            DateTime.TryParse(entity.ActionTimestamp, out timestamp);

            return new RalmeMex.Models.NotificationActionLog
            {
                Key = entity.Key,
                NotificationMessageId = entity.NotificationMessageId,
                LocationIdentifier = entity.LocationIdentifier,
                User = entity.User,
                Action = entity.Action,
                ActionTimestamp = timestamp
            };
        }
    }
}

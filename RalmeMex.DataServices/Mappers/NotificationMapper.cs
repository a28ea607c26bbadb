/*
 * Converts notifications between model and entity. Both message dates are stored as
 * invariant-culture text, and the attached RtmDetail is mapped through RtmDetailsMapper. The
 * entity-to-model direction can also look up the RtmDetail in its repository by RtmDetailId.
 */
using RalmeMex.Entities;
using RalmeMex.Models;
using RalmeMex.Interfaces.DataLayer;
using System;
using System.Globalization;
using Bratero.CustomerAuditApplication;
using Prism.Ioc;

namespace RalmeMex.DataServices.Mappers
{
    public static class NotificationMapper
    {
        /// <summary>
        /// Model to entity. Both dates use CultureInfo.InvariantCulture, so the stored text reads
        /// back the same under any device culture; the detail is converted with
        /// MapRtmDetailsEntity.
        /// </summary>
        public static Entities.Notification Map(RalmeMex.Models.Notification model)
        {
            if (model == null)
                return null;

            return new Entities.Notification
            {
                MessageId = model.MessageId,
                MessageIdentifier = model.MessageIdentifier,
                MessageTitle = model.MessageTitle,
                MessagePriority = model.MessagePriority,
                MessageDateTime = model.MessageDateTime.ToString(CultureInfo.InvariantCulture),
                MessageText = model.MessageText,
                IsRead = model.IsRead,
                RtmDetailId = model.RtmDetailId,
                MessageDateUtc = model.MessageDateUtc.ToString(CultureInfo.InvariantCulture),
                RtmDetail = RtmDetailsMapper.MapRtmDetailsEntity(model.RtmDetail)
            };
        }

        /// <summary>
        /// Entity to model. MessageDateTime is parsed with DateTime.Parse, so a null or unreadable
        /// stored value throws, while an empty MessageDateUtc gives default(DateTime).
        /// </summary>
        public static RalmeMex.Models.Notification Map(Entities.Notification entity, bool fetchRelatedTable = true)
        {
            if (entity == null)
                return null;

            // MessageDateUtc is read back into the model when a value was stored.
            var Notification = new RalmeMex.Models.Notification
            {
                MessageId = entity.MessageId,
                MessageIdentifier = entity.MessageIdentifier,
                MessageTitle = entity.MessageTitle,
                MessagePriority = entity.MessagePriority,
                MessageDateTime = DateTime.Parse(entity.MessageDateTime, CultureInfo.InvariantCulture),
                MessageText = entity.MessageText,
                IsRead = entity.IsRead,
                RtmDetailId = entity.RtmDetailId,
                MessageDateUtc = string.IsNullOrEmpty(entity.MessageDateUtc) ? default(DateTime) : DateTime.Parse(entity.MessageDateUtc, CultureInfo.InvariantCulture),
            };

            if (fetchRelatedTable)
            {
                // The repository is resolved from the Prism container on each call. If resolution
                // yields null, the null-conditional call skips the lookup and RtmDetail stays
                // unset.
                var rtmDetailsRepository = PrismHelper.Instance.Container.Resolve<IRtmDetailsRepository>();
                // The detail is found by its id as a string, matched on the "Id" key.
                var dataModelRtmDetails = rtmDetailsRepository?.Find(entity.RtmDetailId.ToString(), "Id");
                if (dataModelRtmDetails != null)
                {
                    Notification.RtmDetail = RtmDetailsMapper.MapRtmDetailsModel(dataModelRtmDetails);
                }
            }

            return Notification;
        }
    }
}

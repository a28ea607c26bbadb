/*
 * Converts RtmDetails alarm records between the Entities and Models types, and turns a list of
 * RtmDetails_OLD rows into current RtmDetails entities. The two single-record mappers copy the
 * same twelve fields and return null for null input. The list conversion copies ten of those
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Entities;
using EntityModel = RalmeMex.Entities;
using RalmeMex.Models;
using ModelModel = RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// Has only static members, so callers use it without creating an instance.
    /// </summary>
    public class RtmDetailsMapper
    {
        /// <summary>
        /// Maps RtmDetails to Rtm Details Entity Model
        /// </summary>
        /// <param name="rtmDetails">Rtm Details Entity model</param>
        /// <returns>ModelModel.RtmDetails</returns>

        public static ModelModel.RtmDetails MapRtmDetailsModel(EntityModel.RtmDetails rtmDetails)
        {

            // A null entity gives null instead of throwing.
            if (rtmDetails == null)
                return null;

            return new ModelModel.RtmDetails
            {
                Id = rtmDetails.Id,
                DeviceId = rtmDetails.DeviceId,
                DeviceName = rtmDetails.DeviceName,
                AlarmId = rtmDetails.AlarmId,
                ThresholdMinimum = rtmDetails.ThresholdMinimum,
                ThresholdMaximum = rtmDetails.ThresholdMaximum,
                Temperature = rtmDetails.Temperature,
                AlarmType = rtmDetails.AlarmType,
                RtmType = rtmDetails.RtmType,
                MessageTextId = rtmDetails.MessageTextId,
                AlarmDateUtc = rtmDetails.AlarmDateUtc,
                SensorType = rtmDetails.SensorType
            };
        }
        /// <summary>
        /// Reverse of MapRtmDetailsModel over the same twelve fields; a null model gives null.
        /// </summary>
        public static EntityModel.RtmDetails MapRtmDetailsEntity(ModelModel.RtmDetails rtmDetails)
        {
            if (rtmDetails == null)
                return null;

            return new EntityModel.RtmDetails
            {
                Id = rtmDetails.Id,
                DeviceId = rtmDetails.DeviceId,
                DeviceName = rtmDetails.DeviceName,
                AlarmId = rtmDetails.AlarmId,
                ThresholdMinimum = rtmDetails.ThresholdMinimum,
                ThresholdMaximum = rtmDetails.ThresholdMaximum,
                Temperature = rtmDetails.Temperature,
                AlarmType = rtmDetails.AlarmType,
                RtmType = rtmDetails.RtmType,
                MessageTextId = rtmDetails.MessageTextId,
                AlarmDateUtc = rtmDetails.AlarmDateUtc,
                SensorType = rtmDetails.SensorType
            };


        }

        /// <summary>
        /// Copies RtmDetails_OLD entity data to RtmDetails entity
        /// </summary>
        /// <param name="rtmDetails_old">Rtm Details_old Entity model</param>
        /// <returns>EntityModel.RtmDetails copied from RtmDetails_OLD</returns>

        public static List<EntityModel.RtmDetails> MapRtmDetails_OLD_To_RtmDetails(List<RtmDetails_OLD> rtmDetails_old)
        {
            // Builds a new list in input order, one entity per old row. An empty input gives an
            // empty list, while a null list or a null element throws a NullReferenceException.
            List<EntityModel.RtmDetails> newList = new List<EntityModel.RtmDetails>();
            foreach(RtmDetails_OLD rtmDetail in rtmDetails_old)
            {
                // AlarmId is converted with ToString because the current entity takes it as text.
                // AlarmDateUtc and SensorType are not copied from the old row and keep their
                // defaults.
                newList.Add(new EntityModel.RtmDetails
                {
                    Id = rtmDetail.Id,
                    DeviceId = rtmDetail.DeviceId,
                    DeviceName = rtmDetail.DeviceName,
                    AlarmId = rtmDetail.AlarmId.ToString(),
                    ThresholdMinimum = rtmDetail.ThresholdMinimum,
                    ThresholdMaximum = rtmDetail.ThresholdMaximum,
                    Temperature = rtmDetail.Temperature,
                    AlarmType = rtmDetail.AlarmType,
                    RtmType = rtmDetail.RtmType,
                    MessageTextId = rtmDetail.MessageTextId
                }); ;
            }
            return newList;
        }

    }
}

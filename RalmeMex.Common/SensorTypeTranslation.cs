/*
 * Resource placeholder strings, one per SensorType member, each written {Resource:Name}.
 */
namespace RalmeMex.Common
{
    public static class SensorTypeTranslation
    {
        public const string Air = "{Resource:Air}";
        public const string ProductSimulation = "{Resource:ProductSimulation}";
        public const string DoorContact = "{Resource:DoorContact}";
    }
}

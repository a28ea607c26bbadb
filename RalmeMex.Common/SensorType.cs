/*
 * Three sensor kinds numbered 1 to 3; zero names none.
 */
namespace RalmeMex.Common
{
    public enum SensorType
    {
        Air = 1,
        ProductSimulation = 2,
        DoorContact = 3
    }
}

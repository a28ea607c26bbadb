/*
 * Static class whose only member is an empty static constructor.
 */
namespace RalmeMex.DataServices.Mappers
{
    public static class DbManager
    {
        static DbManager()
        {
        }
    }
}

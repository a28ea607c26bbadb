/*
 * Holds the key string AlarmDateUtc for an alarm's UTC date.
 */
namespace RalmeMex.Common
{
  public static class RtmDetailJSONPropertyMapper
  {
    public const string AlarmDateUtc = "AlarmDateUtc";
  }

}

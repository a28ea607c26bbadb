/*
 * Implementers expose one service area.
 */
namespace RalmeMex.Models
{
    public interface KPIScoreDetails
    {
        KPIServiceAreaType ServiceAreaType { get; }
    }

    public enum KPIServiceAreaType
    {
        /// <summary>
        /// Frs is 2, Regulatory 3; default 0 matches none.
        /// </summary>
        MobileApp = 1,
        Frs,
        Regulatory
    }
}

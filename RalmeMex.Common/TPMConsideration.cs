/*
 * Chooses temperature, TPM or both, numbered 1 to 3; zero is none.
 */
namespace RalmeMex.Common
{
    public enum TPMConsideration
    {
        TemperatureOnly = 1,
        TemperatureAndTPM = 2,
        TPMOnly = 3
    }
}

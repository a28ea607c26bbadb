/*
 * A plain pair of name and value strings, with no validation.
 */
namespace RalmeMex.Models
{
    public class ParameterValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}

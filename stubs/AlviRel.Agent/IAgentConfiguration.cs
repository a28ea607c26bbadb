// Stands in for AlviRel.Agent.IAgentConfiguration.
namespace AlviRel.Agent
{
    public interface IAgentConfiguration
    {
        string CollectorURL { get; set; }
    }
}

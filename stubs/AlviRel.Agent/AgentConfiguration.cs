// Stands in for AlviRel.Agent.AgentConfiguration: the key is not kept, as nothing is sent anywhere.
namespace AlviRel.Agent
{
    public class AgentConfiguration : IAgentConfiguration
    {
        public string CollectorURL { get; set; }

        public static IAgentConfiguration Create(string appKey) => new AgentConfiguration();
    }
}

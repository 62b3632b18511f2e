// Stand-in for the host program's infrastructure: the module contract that the host calls.
namespace CYLATRO.Infrastructure.Modularity
{
    public interface IModule
    {
        void Initialize();

        void Shutdown();
    }
}

// Stand-in for the host program's infrastructure: the registrar that a module registers its types with.
namespace CYLATRO.Infrastructure.Ioc
{
    public interface ITypeRegistrar
    {
        void RegisterType<T>();
    }
}

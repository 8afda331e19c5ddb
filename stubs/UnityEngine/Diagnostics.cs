// Stand-in for the UnityEngine.Assertions and UnityEngine.Profiling namespaces (not Unity itself): the project
// only names them in using lines, so each holds its one class, empty.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}

namespace UnityEngine.Profiling
{
    public static class Profiler { }
}

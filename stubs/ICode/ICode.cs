// Stand-in for the ICode timer package, which src/ imports and does not use. A namespace with no
// type is not kept in an assembly, so it holds one empty internal class.
namespace ICode.Systems.Timer
{
    internal static class Placeholder { }
}

/*
 * Stand-in for UniRx: MergeGround.cs only imports the namespace, which needs one type to exist in
 * the assembly.
 */
namespace UniRx
{
    internal static class Placeholder
    {
    }
}

// Stand-in for the namespace of Unity's VR sample assets, which the scripts name in `using` lines
// and do not otherwise use.
namespace VRStandardAssets.Utils
{
    public static class Namespace { }
}

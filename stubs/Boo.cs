// Stand-in for Boo's runtime (Boo.Lang.Runtime), which the engine's UnityScript scripts call for
// their string additions.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>The string followed by the value's text.</summary>
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}

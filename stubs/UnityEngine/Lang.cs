// Stand-ins for the runtime helpers the compiled scripts name: the Boo runtime's string-plus-number
// and one type of UnityScript.Lang so that its using compiles. Not those libraries.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, int rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins { }
}

// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices): only the string additions that
// Info.cs and AdLevelController.cs call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

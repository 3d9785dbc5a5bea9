// Stand-in for Boo's runtime helper: only the string + value joining that levelBut and endMenu call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

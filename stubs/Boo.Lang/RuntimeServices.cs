// Stand-in for the Boo runtime piece that code converted from UnityScript calls: string
// concatenation with '+' on untyped operands.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }
		public static string op_Addition(string a, object b) { return a + b; }
		public static string op_Addition(object a, string b) { return a + b; }
	}
}

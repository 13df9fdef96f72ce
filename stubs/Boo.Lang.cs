// Stand-in for Boo's runtime (Boo.Lang), which no registry serves: only what the scripts in src/ call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Text + number, as the scripts' compiled labels join them.
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

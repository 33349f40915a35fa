// A plain stand-in for Boo's runtime, not it: only what src/ calls.
namespace UnityScript.Lang
{
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string text, object value) => text + value;
	}
}

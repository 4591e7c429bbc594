// Stand-in for the Boo runtime that UnityScript compiles against: only what the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, int right) => left + right;

		public static bool ToBool(object value) => (bool)value;
	}
}

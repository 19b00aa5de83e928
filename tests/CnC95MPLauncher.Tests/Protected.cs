using System.Reflection;

namespace CnC95MPLauncher.Tests
{
	static class Protected
	{
		// Calls a protected member as Windows Forms itself would (OnClick, WndProc...); a ref
		// argument comes back in args.
		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}
	}
}

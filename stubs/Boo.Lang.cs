// Stand-in for Boo's runtime (Boo.Lang), which NuGet doesn't serve: the two calls that the
// Boo-converted scripts make, on boxed numbers.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			return value is bool b ? b : value != null;
		}

		/// <summary>
		/// op_GreaterThan and op_Subtraction on boxed ints and floats; an int with a float gives a float.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			double x = Convert.ToDouble(lhs), y = Convert.ToDouble(rhs);
			switch (operatorName)
			{
				case "op_GreaterThan": return x > y;
				case "op_Subtraction": return lhs is int && rhs is int ? (object)(int)(x - y) : (float)(x - y);
				default: throw new MissingMethodException("RuntimeServices", operatorName);
			}
		}
	}
}

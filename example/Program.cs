// Does LINQPad's part: points the current query at this file and shows each slide named on the
// command line, in order.
using System.Linq;
using System.Reflection;
using LINQPad;

Util.CurrentQueryPath = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "QueryPath").Value;
foreach (var arg in args)
{
	int.Parse(arg).Show();
}

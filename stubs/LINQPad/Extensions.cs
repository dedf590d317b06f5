// A plain stand-in for LINQPad's Dump extension. Standard output is its results panel.
using System;

namespace LINQPad
{
	public static class Extensions
	{
		// Writes the object to standard output on a line and returns it.
		public static T Dump<T>(this T o)
		{
			Console.WriteLine(o);
			return o;
		}
	}
}

// A plain stand-in for the RegExpose.UI regex visualizer. It prints what it was given and what
// .NET's Regex finds, in place of drawing it.
using System;
using System.Text.RegularExpressions;

bool isPresentation = false;
string pattern = "";
string input = "";
foreach (var arg in args)
{
	if (arg == "/presentation")
	{
		isPresentation = true;
	}
	else if (arg.StartsWith("/pattern="))
	{
		pattern = arg.Substring("/pattern=".Length);
	}
	else if (arg.StartsWith("/input="))
	{
		input = arg.Substring("/input=".Length);
	}
}
Console.WriteLine("presentation: " + isPresentation);
Console.WriteLine("pattern: " + pattern);
Console.WriteLine("input: " + input);
var matches = Regex.Matches(input, pattern);
if (matches.Count == 0)
{
	Console.WriteLine("no match");
}
foreach (Match match in matches)
{
	Console.WriteLine("match at " + match.Index + ": " + match.Value);
	for (int i = 1; i < match.Groups.Count; i++)
	{
		Console.WriteLine("  group " + i + ": " + match.Groups[i].Value);
	}
}

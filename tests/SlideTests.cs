/*
 * Runs slides and the RegExpose helper with standard output captured, then checks the lines they
 * write against fixed headings, image paths and the visualizer stub's output. Run sets the query
 * path the same way the example program does, swaps in a StringWriter for Console.Out, and always
 * puts the old writer back before splitting the text into lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LINQPad;
using Xunit;

// The slides write to the one standard output, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SlideTests
{
	// Runs the action as a query with the example's query path and gives back the lines it wrote.
	private static string[] Run(Action action)
	{
		// Set on every run, because the image test compares each src folder with this path.
		Util.CurrentQueryPath = typeof(SlideTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "QueryPath").Value;
		var output = new StringWriter();
		var original = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			// Restoring the writer in finally keeps a throwing slide from capturing the output of
			// later tests.
			Console.SetOut(original);
		}
		// Blank lines are dropped, so a slide that writes nothing gives an empty array.
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void TextSlideWritesCentredHeadingsInOrder()
	{
		Assert.Equal(new[]
		{
			"<h1 align=\"center\">Regular Expressions</h1>",
			"<h2 align=\"center\">(now you have two problems)</h2>",
			"<br />",
			"<h2 align=\"center\">Jordan Sample</h2>",
			"<h2 align=\"center\">@jordansample</h2>",
			"<h2 align=\"center\">jordan.sample@example.com</h2>",
		}, Run(() => 1.Show()));
	}

	[Fact]
	public void SlideWithNoCaseWritesNothing()
	{
		Assert.Empty(Run(() => 57.Show()));
	}

	[Fact]
	public void ImageSlidesPointAtImagesBesideTheQuery()
	{
		foreach (var slide in new[] { 2, 4, 6, 20, 201, 21, 39, 41, 43, 49, 490 })
		{
			// Single fails when a slide writes no img line or more than one.
			var img = Run(() => slide.Show()).Single(line => line.StartsWith("<img "));
			// XElement.Parse needs the img tag to be well-formed XML, such as a self-closed tag.
			var src = System.Xml.Linq.XElement.Parse(img).Attribute("src").Value;
			Assert.Equal(Path.GetDirectoryName(Util.CurrentQueryPath), Path.GetDirectoryName(src));
			Assert.True(File.Exists(src), src);
		}
	}

	[Fact]
	public void DemoSlideLaunchesVisualizerInPresentationMode()
	{
		Assert.Equal(new[] { "presentation: True", "pattern: abc", "input: abc", "match at 0: abc" }, Run(() => 12.Show()));
	}

	[Fact]
	public void DemoSlideWithoutInputSendsAnEmptyInput()
	{
		Assert.Equal(new[] { "presentation: True", "pattern: abc", "input: ", "no match" }, Run(() => 9.Show()));
	}

	[Fact]
	public void RunRegExposePassesQuotesSpacesAndTrailingBackslashesUnchanged()
	{
		// These are verbatim strings: the pattern holds two backslashes, a quote and a space, and
		// the input ends in two backslashes.
		var lines = Run(() => "query".RunRegExpose(@"a\\""b c", @"x\\", false));
		Assert.Equal(new[] { "presentation: False", @"pattern: a\\""b c", @"input: x\\", "no match" }, lines);
	}
}

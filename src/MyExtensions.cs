/*
 * Adds LINQPad extension methods that run a talk on regular expressions. An int extension picks a
 * slide by its number. Each slide either renders centred HTML headings and local images into the
 * LINQPad output, or launches an external regex visualiser with a pattern and a sample input. The
 * launcher builds a Windows command line and passes the pattern and input through a quoting
 * helper, so each one survives as a single quoted argument. Slides share no state, so each call to
 * Show stands on its own, and a number with no matching case renders nothing.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using LINQPad;

/// <summary>
/// Extension methods must be declared in a static, non-nested class, so both public methods live
/// here.
/// </summary>
public static class MyExtensions
{
	// Add a "RunRegExpose" method to each object
	public static void RunRegExpose(this object anything, string pattern, string input = "", bool isPresentation = true)
	{
		// Each value is wrapped in its own pair of double quotes together with its switch name, so
		// spaces or regex metacharacters stay inside one argument. EscapeArgument runs first so
		// that quotes or backslashes in the value cannot end that quoted span early. For example,
		// pattern colou?r with an empty input yields "/pattern=colou?r" "/input=".
		string arguments = string.Format("\"/pattern={0}\" \"/input={1}\"", EscapeArgument(pattern), EscapeArgument(input));
		// Presentation mode is the default, so every call from Show gets the extra switch, and
		// prepending it keeps that switch as the first argument.
		if (isPresentation)
		{
			arguments = "\"/presentation\" " + arguments;
		}
		// The visualiser is launched from this fixed absolute path, so the demo slides only work
		// on a machine where that build output exists.
		var exe = @"C:\Users\PresenterUser\Documents\Code\Git\RegExpose\RegExpose.UI\bin\Debug\RegExpose.UI.exe";
		// LINQPad's Util.Cmd runs the executable with the assembled argument string.
		Util.Cmd(exe, arguments);
	}

	/// <summary>
	/// Escapes a value for the Windows convention used when a program splits its command line,
	/// where backslashes only matter when they precede a double quote, so only those runs are
	/// doubled. Null or empty values are returned unchanged, and string.Format then renders null as
	/// nothing, giving an empty switch value.
	/// </summary>
	private static string EscapeArgument(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return value;
		}
		// A quote preceded by n backslashes becomes 2n backslashes plus an escaped quote. For
		// example, a\"b becomes a\\\"b, which the command-line parser reads back as a\"b.
		value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
		// Trailing backslashes are doubled because the caller places a closing quote right after
		// the value. For example, C:\dir\ becomes C:\dir\\, so the last backslash cannot escape
		// that quote.
		return Regex.Replace(value, @"(\\+)$", "$1$1");
	}

	// Add a "Show" method to each int
	public static void Show(this int slideNumber)
	{
		// Slide numbers are not contiguous: 201 sits between 20 and 21, 490 to 494 form a separate
		// block, 2001 is a links slide and int.MaxValue is the closing slide. Any number without a
		// case, such as 57 or 59, shows nothing.
		switch (slideNumber)
		{
			case 1:
				// Util.RawHtml wraps the XElement so that Dump renders it as markup rather than as
				// an object tree, and each Dump appends one block to the output in call order.
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Regular Expressions")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "(now you have two problems)")).Dump();
				Util.RawHtml(new XElement("br")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Jordan Sample")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "@jordansample")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "jordan.sample@example.com")).Dump();
				break;
			case 2:
				// Images are resolved from the folder holding the running query file, so the image
				// files must sit next to it, and the resulting src is a local file path.
				var imgPath = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "engineered_to_amaze.jpg");
				Util.RawHtml(
				  new XElement("img", new XAttribute("src", imgPath))
				).Dump();
				break;
			case 3:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Why am I doing this?")).Dump();
				break;
			case 4:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "When I Discovered Regular Expressions")).Dump();
				string gif1 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "magic.gif");
				Util.RawHtml(new XElement("img", new XAttribute("src", gif1), new XAttribute("height", "300"))).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "thecodinglove.com")).Dump();
				break;
			case 5:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "What can you expect to learn today?")).Dump();
				break;
			case 6:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Mastering Regular Expressions")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Jeffery Friedl")).Dump();
				string pic = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "regex_friedl.jpg");
				Util.RawHtml(new XElement("img", new XAttribute("src", pic), new XAttribute("height", "300"))).Dump();
				break;
			case 7:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "The one thing you need to know.")).Dump();
				break;
			case 8:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "A regular expressions is a tree.")).Dump();
				break;
			case 9:
				// Calls pass an empty string as the extension receiver and the pattern second.
				// With no input given, the visualiser gets an empty /input value and shows only
				// the pattern.
				RunRegExpose("", "abc");
				break;
			case 10:
				RunRegExpose("", "^-?\\d+(?:\\.\\d+)?$");
				break;
			case 11:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Regular Expressions Parse Sequentially")).Dump();
				break;
			case 12:
				RunRegExpose("", "abc", "abc");
				break;
			case 13:
				// The match for abc in 123abc begins at index 3, after attempts at positions 0, 1
				// and 2 fail on their first character.
				RunRegExpose("", "abc", "123abc");
				break;
			case 14:
				// The attempt at index 0 matches ab and then fails when a meets the c in the
				// pattern, so the engine restarts one position later and finds abc at index 2.
				RunRegExpose("", "abc", "ababc");
				break;
			case 15:
				RunRegExpose("", "abc", "123abcxyzabc");
				break;
			case 16:
				RunRegExpose("", "abc", "123");
				break;
			case 17:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Operations")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "There are many.")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "I will cover a few.")).Dump();
				break;
			case 18:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Character Matchers")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Because playing with matches builds character.")).Dump();
				break;
			case 19:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Character Literal")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Literally, a character.")).Dump();
				break;
			case 20:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Character Class")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "[a-z0-9]")).Dump();
				string gif2 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "square.gif");
				Util.RawHtml(new XElement("img", new XAttribute("src", gif2), new XAttribute("height", "300"))).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "(actually, do be a square)")).Dump();
				break;
			case 201:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Shorthands")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "\\d \\s \\w")).Dump();
				string jpg1 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "shorthand.jpg");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg1), new XAttribute("height", "300"))).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "(they're really just character classes)")).Dump();
				break;

			case 21:
				string jpg4 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "dot_all_the_things.jpg");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg4), new XAttribute("height", "300"))).Dump();
				break;

			case 22:
				// Here \s matches the space in a1B G and the dot then takes G, so the whole input
				// matches.
				RunRegExpose("", @"a[123][A-Z]\s.", "a1B G");
				break;
			case 23:
				// The attempts at indices 1 and 3 fail, because 4 is not in [123] and lowercase b
				// is outside [A-Z], so the first match is a1BG at index 6.
				RunRegExpose("", @"a[123][A-Z].", "ba4a1ba1BG");
				break;

			case 24:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Alternation")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "It's a pipe dream, Charlie Brown.")).Dump();
				break;
			case 25:
				RunRegExpose("", "lions|tigers|bears", "lions");
				break;
			case 26:
				RunRegExpose("", "lions|tigers|bears", "bears");
				break;

			case 27:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Quantifiers")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Because sometimes, quantity trumps quality.")).Dump();
				break;
			case 28:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "?")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "To match, or not to matach, that is the question.")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Actually, I really don't care. Either one is fine.")).Dump();
				break;
			case 29:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "*")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "It's gonna have to be all or nothing here.")).Dump();
				break;
			case 30:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "+")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Please, sir, I want some more.")).Dump();
				break;
			case 31:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "{}")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Can you be a little more specific?")).Dump();
				break;
			case 32:
				RunRegExpose("", "colou?r", "colour");
				break;
			case 33:
				RunRegExpose("", "colou?r", "color");
				break;
			case 34:
				// This matches with zero o characters, since * allows the group of o's to be
				// empty.
				RunRegExpose("", "po*p", "pp");
				break;
			case 35:
				RunRegExpose("", "po*p", "poop");
				break;
			case 36:
				RunRegExpose("", "NO+!", "NO!");
				break;
			case 37:
				RunRegExpose("", "NO+!", "NOOOOOOOOOOOOOOOO!");
				break;
			case 38:
				// This fails because + demands at least one O after N.
				RunRegExpose("", "NO+!", "N!");
				break;
			case 39:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Alternation + Grouping")).Dump();
				string jpg7 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "group_of_pipes.JPG");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg7), new XAttribute("height", "300"))).Dump();
				break;
			case 40:
				RunRegExpose("", "(?:white|dog|brick) house", "dog house");
				break;
			case 41:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Quantifiers + Grouping")).Dump();
				string jpg10 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "grouped_quantities.JPG");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg10), new XAttribute("height", "300"))).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "(I have no idea what that picture is supposed to mean)")).Dump();
				break;
			case 42:
				// The repeated group consumes NaN five times, matching the entire input.
				RunRegExpose("", "(?:NaN)+", "NaNNaNNaNNaNNaN");
				break;
			case 43:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Capturing Parentheses")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "vs.")).Dump();
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Non-Capturing Parentheses")).Dump();
				string jpg12 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "captured.JPG");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg12), new XAttribute("height", "300"))).Dump();
				break;
			case 44:
				RunRegExpose("", "(?:abc)", "abc");
				break;
			case 45:
				RunRegExpose("", "(abc)", "abc");
				break;
			case 46:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Capturing Parentheses + Backreferences")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "() + \\1")).Dump();
				break;
			case 47:
				// The group captures it, and \1 must then repeat that exact text after the space,
				// so it it matches.
				RunRegExpose("", "([a-z]+) \\1", "it it");
				break;
			case 48:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Non-consumers")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Is the engine in the right place *right now*?")).Dump();
				Util.RawHtml(new XElement("div", new XAttribute("align", "center"), "Anchors")).Dump();
				Util.RawHtml(new XElement("div", new XAttribute("align", "center"), "Word Boundries")).Dump();
				Util.RawHtml(new XElement("div", new XAttribute("align", "center"), "Lookaround")).Dump();
				break;
			case 49:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Anchors")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "^ $")).Dump();
				string jpg15 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "anchor.jpg");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg15), new XAttribute("height", "300"))).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Don't \"consume\" text")).Dump();
				break;
			case 50:
				RunRegExpose("", "^Yay!$", "Yay!");
				break;
			case 51:
				// This fails because the trailing ? sits between ! and the end anchor.
				RunRegExpose("", "^Yay!$", "Yay!?");
				break;
			case 52:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Word Boundry")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "\\b")).Dump();
				break;
			case 53:
				RunRegExpose("", @"\bthe\b", "if the shoe fits");
				break;
			case 54:
				// This fails because s follows the in these, and a word character on both sides
				// leaves no boundary after e.
				RunRegExpose("", @"\bthe\b", "if these walls could talk");
				break;

			case 55:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Lookaround")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Positive Lookahead: (?=foo)")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Negative Lookahead: (?!foo)")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Positive Lookbehind: (?<=foo)")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Negative Lookbehind: (?<!foo)")).Dump();
				break;
			case 56:
				RunRegExpose("", "foo(?=bar)", "foobar");
				break;
			case 58:
				// This fails because the only foo is followed by bar, which the negative lookahead
				// rejects.
				RunRegExpose("", "foo(?!bar)", "foobar");
				break;
			case 60:
				// This matches bar at index 3, because the lookbehind checks for foo before it
				// without including foo in the match.
				RunRegExpose("", "(?<=foo)bar", "foobar");
				break;

			case 490:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Greedy vs. Lazy")).Dump();
				string jpg8 = Path.Combine(Path.GetDirectoryName(Util.CurrentQueryPath), "greedy-lazy.JPG");
				Util.RawHtml(new XElement("img", new XAttribute("src", jpg8), new XAttribute("height", "300"))).Dump();
				break;
			case 491:
				// The greedy .* first runs to the end of ab!cdwxyz and then backtracks until cd
				// fits, giving ab!cd. With only one cd in the input, the lazy form on the next
				// slide returns the same text by a different path.
				RunRegExpose("", "ab.*cd", "ab!cdwxyz");
				break;
			case 492:
				RunRegExpose("", "ab.*?cd", "ab!cdwxyz");
				break;
			case 493:
				RunRegExpose("", "ab.*?cd", "ab123456cd");
				break;
			case 494:
				// With a single cd in the input, the greedy and lazy forms again agree on
				// ab123456cd.
				RunRegExpose("", "ab.*cd", "ab123456cd");
				break;

			case 2001:
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "github.com/example-org/RegExpose")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "gist.github.com/jsample - OneThing.cs")).Dump();
				break;

			// Using int.MaxValue keeps the closing slide after every other number, whatever
			// numbers are added later.
			case int.MaxValue:
				Util.RawHtml(new XElement("h1", new XAttribute("align", "center"), "Questions? Comments?")).Dump();
				Util.RawHtml(new XElement("br")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "Jordan Sample")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "@jordansample")).Dump();
				Util.RawHtml(new XElement("h2", new XAttribute("align", "center"), "jordan.sample@example.com")).Dump();
				break;
		}
	}
}

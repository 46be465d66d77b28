/*
 * Checks that Config and ZXMLParser read XML from resources, from text or from the save folder and
 * answer lookups, and that TinyXmlReader walks tags in order. StartConfig builds a Config with its
 * parser inside one Engine.BuildScope and returns Config.Instance, after each test has called
 * Fresh.DataFolder for an empty save folder.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
	static Config StartConfig()
	{
		using (Engine.BuildScope())
		{
			GameObject go = new GameObject("Config");
			go.AddComponent<Config>().m_XMLParser = go.AddComponent<ZXMLParser>();
		}
		return Config.Instance;
	}

	[Fact]
	public void ConfigCopiesItsFileOnFirstStartAndServesValues()
	{
		string dir = Fresh.DataFolder();
		Config config = StartConfig();
		Assert.True(File.Exists(Path.Combine(dir, "Config.xml")));
		// START_LIVES finds the start_lives entry, so names match whatever their case; a missing
		// entry gives 0 and a missing attribute an empty string.
		Assert.Equal(5, config.GetIntValue("START_LIVES", "lives"));
		Assert.Equal(-1, config.GetIntValue("unlocks", "index_2"));
		Assert.Equal(0, config.GetIntValue("no_such_entry", "lives"));
		Assert.Equal(string.Empty, config.GetValue("start_lives", "no_such_attr"));
	}

	[Fact]
	public void ConfigKeepsTheSavedFileOverTheDefault()
	{
		string dir = Fresh.DataFolder();
		// A saved file with lives 9 must win over the default's 5.
		File.WriteAllText(Path.Combine(dir, "Config.xml"), "<element_list><element name=\"start_lives\" lives=\"9\"/></element_list>");
		Assert.Equal(9, StartConfig().GetIntValue("start_lives", "lives"));
	}

	[Fact]
	public void ParserReadsAResourceByNameWhenItsExampleStarts()
	{
		Fresh.DataFolder();
		ZXMLParser parser;
		using (Engine.BuildScope())
		{
			GameObject go = new GameObject("Parser");
			parser = go.AddComponent<ZXMLParser>();
			go.AddComponent<Example_ZXMLParser>().xmlParser = parser;
		}
		// One step of a sixtieth of a second is enough for the parser to be ready.
		Engine.Step(1f / 60f);
		Assert.True(parser.IsReady());
		Assert.Equal("start_lives", parser.GetValueAt(0, "name"));
		Assert.Equal(5, parser.GetIntValueAt(0, "lives"));
	}

	[Fact]
	public void ParserReadsTextAndReportsFailures()
	{
		Fresh.DataFolder();
		ZXMLParser parser = new GameObject("Parser").AddComponent<ZXMLParser>();
		List<ZXMLParser> done = new List<ZXMLParser>();

		// done.Add records each callback; the three Initialize calls, the two failing ones
		// included, must make three calls.
		parser.Initialize_Maxi("<element_list><element name=\"a\" on=\"true\" f=\"1.5\"/><element name=\"b\"/></element_list>", done.Add);
		Assert.True(parser.IsReady());
		Assert.Equal(2, parser.GetCount());
		Assert.True(parser.GetBoolValueAt(0, "on"));
		Assert.Equal(1.5f, parser.GetFloatValueAt(0, "f"));
		Assert.Equal(7, parser.GetIntValueAt(1, "missing", 7));

		// Truncated XML leaves the parser not ready and drops the two elements it had read before.
		parser.Initialize_Maxi("<element_list><element name=", done.Add);
		Assert.False(parser.IsReady());
		Assert.Equal(0, parser.GetCount());

		parser.Initialize("NoSuchResource", done.Add);
		Assert.False(parser.IsReady());
		Assert.Equal(3, done.Count);
	}

	[Fact]
	public void DecimalsWithAPointReadTheSameWhereTheCultureWritesAComma()
	{
		Fresh.DataFolder();
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// This culture writes 12,5 and groups digits with points, so parsing with it would read
		// 12.5 as 125; finally puts the old culture back for later tests.
		System.Globalization.CultureInfo comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		System.Globalization.CultureInfo.CurrentCulture = comma;
		try
		{
			ZXMLParser parser = new GameObject("Parser").AddComponent<ZXMLParser>();
			parser.Initialize_Maxi("<element_list><element x=\"12.5\" scale=\"0.75\"/></element_list>", null);
			Assert.Equal(12.5f, parser.GetFloatValueAt(0, "x"));
			Assert.Equal(0.75f, parser.GetFloatValueAt(0, "scale", 1f));
			Assert.Equal(new Vector3(1.5f, -2f, 0.25f), ZUtil.GetVector3("1.5, -2, 0.25"));
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void TinyXmlReaderWalksTagsAndContents()
	{
		TinyXmlReader reader = new TinyXmlReader("<save><level id=\"3\"> 12 </level><name>Sam</name></save>");
		List<string> seen = new List<string>();
		// Read returns false at the closing save tag, so no /save entry appears; content is
		// trimmed, so " 12 " gives 12.
		while (reader.Read("save"))
			seen.Add((reader.isOpeningTag ? "" : "/") + reader.tagName + (reader.isOpeningTag ? "=" + reader.content : ""));
		Assert.Equal(new[] { "save=", "level=12", "/level", "name=Sam", "/name" }, seen);
	}
}

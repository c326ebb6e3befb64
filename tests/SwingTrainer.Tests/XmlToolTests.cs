/*
 * Exercises XMLTool's static helpers against inline XML strings. Readers take XML text plus an
 * XPath and return nodes, text or attributes, and they return null on malformed input. Writers
 * return new XML text, and the screen-flag routines keep bState/name pairs under screens,
 * answering 0, 1 or -1. The language readers draw on an XmlDocument and a font list held on the
 * MemoryScript singleton, so LoadLanguage has to run before each language test.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Xunit;

// XMLTool: node readers, node writers, the guide-screen flags and the language-file readers.
public class XmlToolTests
{
	const string Clubs = "<iTrainer><clubs length=\"2\"><club>7 Iron</club><club>Driver</club></clubs></iTrainer>";

	[Fact]
	public void NodeReaders()
	{
		// ReadXmlNode2 yields the inner texts, ReadXmlNode yields a collection, and ReadXmlNode3
		// yields the first match or null. The XPath index is 1-based, so "//club[2]" picks Driver.
		Assert.Equal(new List<string> { "7 Iron", "Driver" }, XMLTool.ReadXmlNode2(Clubs, "//club"));
		Assert.Equal(new object[] { "7 Iron", "Driver" }, XMLTool.ReadXmlNode(Clubs, "//club").ToArray());
		Assert.Equal("7 Iron", XMLTool.ReadXmlNode3(Clubs, "//club").InnerText);
		Assert.Null(XMLTool.ReadXmlNode3(Clubs, "//set"));
		Assert.Equal("Driver", XMLTool.ReadXmlNodeText(Clubs, "//club[2]"));
		Assert.Null(XMLTool.ReadXmlNodeText(Clubs, "//set"));
		Assert.Equal("2", XMLTool.ReadAttributeText(Clubs, "/iTrainer/clubs", "length"));
	}

	[Fact]
	public void MalformedXmlGivesNull()
	{
		// The unclosed root makes every reader return null instead of throwing, unlike the writer
		// checked below.
		Assert.Null(XMLTool.ReadXmlNode("<iTrainer>", "//club"));
		Assert.Null(XMLTool.ReadXmlNode2("<iTrainer>", "//club"));
		Assert.Null(XMLTool.ReadXmlNode3("<iTrainer>", "//club"));
		Assert.Null(XMLTool.ReadXmlNodeText("<iTrainer>", "//club"));
		Assert.Null(XMLTool.ReadAttributeText("<iTrainer>", "/iTrainer/clubs", "length"));
	}

	[Fact]
	public void NodeWriters()
	{
		// The value is parsed as inner XML of the new child c, and k="v" becomes its attribute.
		string s = XMLTool.CreateXmlNodeByXPath("<a><b/></a>", "/a/b", "c", "<d>1</d>", "k", "v");
		Assert.Equal("<a><b><c k=\"v\"><d>1</d></c></b></a>", s);
		// An empty attribute value means no attribute is written.
		Assert.Equal("<a><b><c>x</c></b></a>", XMLTool.CreateXmlNodeByXPath("<a><b/></a>", "/a/b", "c", "x", "k", ""));
		// An XPath that matches nothing returns the document unchanged apart from serialisation,
		// which writes <b />.
		Assert.Equal("<a><b /></a>", XMLTool.CreateXmlNodeByXPath("<a><b/></a>", "/a/z", "c", "x", "", ""));
		// an existing child (any case) is updated, otherwise one is added
		Assert.Equal("<a><C>2</C></a>", XMLTool.CreateOrUpdateXmlNodeByXPath("<a><C>1</C></a>", "/a", "c", "2"));
		Assert.Equal("<a><C>1</C><e>2</e></a>", XMLTool.CreateOrUpdateXmlNodeByXPath("<a><C>1</C></a>", "/a", "e", "2"));
		// Malformed input throws here, where the readers return null.
		Assert.Throws<XmlException>(() => XMLTool.CreateOrUpdateXmlNodeByXPath("<a>", "/a", "e", "2"));
	}

	/// <summary>
	/// The bState at the same position as a matching name is the answer.
	/// </summary>
	const string Screens = "<iTrainer><screens>"
		+ "<screen><bState>0</bState><name>Main</name></screen>"
		+ "<screen><bState>1</bState><name>Swing</name></screen>"
		+ "</screens></iTrainer>";

	[Theory]
	[InlineData("Main", 0)]   // guide still to show
	[InlineData("Swing", 1)]  // guide done
	[InlineData("Club", -1)]  // not listed
	public void ScreenDirect(string screen, int expected)
	{
		Assert.Equal(expected, XMLTool.getScreenDirectInXML(Screens, screen));
	}

	[Fact]
	public void ScreenDirectMismatchedListsOrMalformedGiveMinusOne()
	{
		// A screen without a bState leaves the lists mismatched, so even the listed name gives -1.
		Assert.Equal(-1, XMLTool.getScreenDirectInXML("<iTrainer><screens><screen><name>Main</name></screen></screens></iTrainer>", "Main"));
		Assert.Equal(-1, XMLTool.getScreenDirectInXML("<iTrainer>", "Main"));
	}

	[Fact]
	public void ScreenDirectAutoCreateAndCancel()
	{
		string xml = Screens;
		// With the first flag false, a missing screen gives -1 and the ref string stays as it was.
		// With it true, the entry is added with state 0 and the new XML is written back through
		// ref.
		Assert.Equal(-1, XMLTool.getScreenDirectInXML(ref xml, "Club", false, false));
		Assert.Equal(Screens, xml);
		Assert.Equal(0, XMLTool.getScreenDirectInXML(ref xml, "Club", true, false)); // added with state 0
		Assert.Equal(0, XMLTool.getScreenDirectInXML(xml, "Club"));
		XMLTool.addScreenDirectInXML(ref xml, "Club", false); // already there: no second entry
		// The count of 3 confirms that the second add made no duplicate.
		Assert.Equal(3, XMLTool.ReadXmlNode2(xml, "//screen").Count);

		// Cancelling sets only that screen's state to 1; Club stays at 0.
		XMLTool.cancelScreenDirectInXML(ref xml, "Main");
		Assert.Equal(1, XMLTool.getScreenDirectInXML(xml, "Main"));
		Assert.Equal(0, XMLTool.getScreenDirectInXML(xml, "Club"));
		XMLTool.cancelScreenDirectInXML(ref xml, "Club", false);
		Assert.Equal(1, XMLTool.getScreenDirectInXML(xml, "Club"));
	}

	/// <summary>
	/// The Object carries the base Position, Size and LineWidth, and each Text supplies offsets,
	/// line count, font name and data.
	/// </summary>
	const string Language = "<language><Scene Name=\"Home\"><Object Name=\"Panel\">"
		+ "<Position>10,20,0</Position><Size>1,1,1</Size><LineWidth>200</LineWidth>"
		+ "<Text Name=\"Title\"><Data>Hello</Data><PositionOffSet>1,-2,3</PositionOffSet><SizeOffSet>2,3,0</SizeOffSet>"
		+ "<LineWidthOffSet>-20</LineWidthOffSet><LineCount>2</LineCount><FontType>Bold</FontType></Text>"
		+ "<Text Name=\"Hands\"><Data>Left|Right</Data><FontType>Bold</FontType></Text>"
		+ "<Text Name=\"None\"><Data></Data><FontType>Bold</FontType></Text>"
		+ "</Object></Scene></language>";

	/// <summary>
	/// Kept so the tests can check that the very font object found by name is assigned.
	/// </summary>
	static UIFont bold;

	static void LoadLanguage()
	{
		// The singleton's document and font list are replaced on each call, so earlier tests leave
		// no state behind.
		MemoryScript m = MemoryScript.GetInstance();
		m.KXmlDocument = new XmlDocument();
		m.KXmlDocument.LoadXml(Language);
		bold = new UIFont { name = "Bold" };
		m.International_Font = new List<UIFont> { new UIFont { name = "Regular" }, bold };
	}

	[Fact]
	public void LanguageFileSetsALabel()
	{
		LoadLanguage();
		UILabel label = new GameObject("title").AddComponent<UILabel>();
		// Position (10,20,0)+(1,-2,3)=(11,18,3), scale (1,1,1)+(2,3,0)=(3,4,1), width 200-20=180,
		// and "Bold" is matched against the font list by name.
		XMLTool.ReadXMLData(ref label, "Home", "Panel", "Title");
		Assert.Equal("Hello", label.text);
		Assert.True(label.transform.localPosition == new Vector3(11, 18, 3), "position " + label.transform.localPosition);
		Assert.True(label.transform.localScale == new Vector3(3, 4, 1), "scale " + label.transform.localScale);
		Assert.Equal(180, label.lineWidth);
		Assert.Equal(2, label.maxLineCount);
		Assert.Same(bold, label.font);
	}

	[Fact]
	public void LanguageFileCanSkipTextAndPosition()
	{
		LoadLanguage();
		UILabel label = new GameObject("title").AddComponent<UILabel>();
		label.text = "keep";
		// The two false flags leave the text and position untouched, while the line width still
		// becomes 180.
		XMLTool.ReadXMLData(ref label, "Home", "Panel", "Title", false, false);
		Assert.Equal("keep", label.text);
		Assert.True(label.transform.localPosition == Vector3.zero);
		Assert.Equal(180, label.lineWidth);
	}

	[Fact]
	public void LanguageFileSetsPopupItems()
	{
		LoadLanguage();
		UIPopupList pop = new GameObject("hands").AddComponent<UIPopupList>();
		pop.items = new List<string> { "L", "R" };
		// The Data text is split on '|' and replaces the existing items.
		XMLTool.ReadXMLData(ref pop, "Home", "Panel", "Hands");
		Assert.Equal(new List<string> { "Left", "Right" }, pop.items);
		Assert.Same(bold, pop.font);
		XMLTool.ReadText(ref pop, "Home", "Panel", "None"); // empty data clears the list
		Assert.Empty(pop.items);
	}
}

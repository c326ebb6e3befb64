using System.Collections.Generic;
using Xunit;

// Form checks (CheckFormTool), swing scores (SwingDataTool) and carry statistics (CarryDataAnalyser).
public class FormCheckTests
{
	const int EMAIL = (int)CheckFormTool.formFieldType.FIELD_EMIAL, PASSWORD = (int)CheckFormTool.formFieldType.FIELD_PASSWORD;

	[Theory]
	[InlineData("a@b.com", true)]
	[InlineData("first.last+tag@mail-host.co.uk", true)]
	[InlineData("user@host", false)]   // no dot after the @
	[InlineData("@host.com", false)]   // nothing before the @
	[InlineData("", false)]
	public void Email(string text, bool ok)
	{
		Assert.Equal(ok, new CheckFormTool().checkFormField(text, EMAIL));
	}

	[Theory]
	[InlineData("abc123", true)]
	[InlineData("abc_123", true)]               // underscore after the first character
	[InlineData("a1234567890123456789", true)]  // 20 characters
	[InlineData("a12345678901234567890", false)] // 21 characters
	[InlineData("abc12", false)]                // 5 characters
	[InlineData("_abc123", false)]              // first character must be a letter or digit
	[InlineData("abc 123", false)]
	[InlineData("abcdef", false)]               // letters only
	[InlineData("123456", false)]               // digits only
	[InlineData("12345678901234567890", false)] // digits only, 20 characters
	public void Password(string text, bool ok)
	{
		Assert.Equal(ok, new CheckFormTool().checkFormField(text, PASSWORD));
	}

	[Fact]
	public void UnknownFieldTypeFails()
	{
		Assert.False(new CheckFormTool().checkFormField("a@b.com", 2));
	}
}

public class SwingScoreTests
{
	public SwingScoreTests()
	{
		MemoryScript.locSwingRecord = new SwingRecord();
		MemoryScript.masterSwingRecord = new SwingRecord();
	}

	[Fact]
	public void ScoresCompareThePlayerWithTheMaster()
	{
		// Timings and speeds score 100 x the smaller over the larger; angles (radians) lose 20 points
		// a degree (face) or 10 a degree (path) of difference.
		MemoryScript.locSwingRecord = new SwingRecord { backMs = 800, downMs = 300, impFaceAngle = 0.05, impPathAngle = 0.1, impMph = -90, ballSpeed = 150 };
		MemoryScript.masterSwingRecord = new SwingRecord { backMs = 1000, downMs = 250, impFaceAngle = 0, impPathAngle = -0.05, impMph = 100, ballSpeed = 120 };
		SwingDataTool t = new SwingDataTool();
		// back 800/1000; down 250/300 = 83.3; face 2.865 deg -> 42.7; path 5.730 + 2.865 deg -> 14.06;
		// speed |-90|/100; ball 120/150
		int[] expected = { 80, 83, 42, 14, 90, 80 };
		for (int i = 0; i < 6; i++) Assert.Equal(expected[i], t.getScoreWithIndex(i));
		Assert.Equal(0, t.getScoreWithIndex(6));
		Assert.Equal(389 / 6, t.getTotalScore());
	}

	[Theory]
	[InlineData(0f, 0.05f, 42)]  // 2.865 deg
	[InlineData(0f, 0.1f, 0)]    // 5.73 deg: 5 or more scores 0
	public void FaceAngleScore(float master, float user, int expected)
	{
		Assert.Equal(expected, new SwingDataTool().getFaceAngleScore(master, user));
	}

	[Theory]
	[InlineData(-0.05f, 0.1f, 14)] // 8.594 deg
	[InlineData(0f, 0.2f, 0)]      // 11.46 deg: 10 or more scores 0
	public void PathAngleScore(float master, float user, int expected)
	{
		Assert.Equal(expected, new SwingDataTool().getPathAngleScore(master, user));
	}
}

public class CarryStatisticsTests
{
	// x values 0, 2, 4, 10 on one axis and 0 on the other; swap puts them on the y axis.
	static List<CarryPoint> Points(bool swap)
	{
		List<CarryPoint> l = new List<CarryPoint>();
		foreach (double v in new double[] { 0, 2, 4, 10 }) l.Add(swap ? new CarryPoint(0, v) : new CarryPoint(v, 0));
		return l;
	}
	static double Axis(CarryPoint p, bool swap) { return swap ? p.pointY : p.pointX; }
	static double Other(CarryPoint p, bool swap) { return swap ? p.pointX : p.pointY; }

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void StatisticsAndRadii(bool swap)
	{
		CarryDataAnalyser a = new CarryDataAnalyser(Points(swap));
		Assert.Equal(16, Axis(a.getSum(), swap), 9);
		Assert.Equal(4, Axis(a.getAverage(), swap), 9);
		Assert.Equal(14, Axis(a.getVariance(), swap), 9);     // (16+4+0+36)/4
		Assert.Equal(System.Math.Sqrt(14), Axis(a.getStandardDeviation(), swap), 9);
		Assert.Equal(0, Other(a.getStandardDeviation(), swap), 9);
		// offsets 4, 2, 0, 6 against sd 3.742: 0 and 10 are dropped
		Assert.Equal(new double[] { 2, 4 }, a.carryOutputList.ConvertAll(p => Axis(p, swap)));
		Assert.Equal(3, Axis(a.getCenterPoint(), swap), 9);   // mean of the kept points
		Assert.Equal(1, a.getRadiusLength(), 9);              // farthest kept point from that mean
		Assert.Equal(System.Math.Sqrt(5), a.getRadiusLength2(), 9); // sd of offsets 4, 2, 0, 6 (mean 3)
		Assert.Equal(6, a.getRadiusLength3(), 9);             // farthest raw point from the raw mean
		Assert.Equal(System.Math.Sqrt(14), a.getRadiusLength4(), 9);
		Assert.Equal(10, a.getRadiusLength5(new CarryPoint(0, 0)), 9);
		Assert.Equal(0, a.getRadiusLength5(null), 9);
		Assert.Equal(5, Axis(CarryDataAnalyser.getCenterPoint(a.carryDataList), swap), 9); // middle of the bounding box
	}

	[Fact]
	public void EmptyDataGivesNullOrZero()
	{
		CarryDataAnalyser a = new CarryDataAnalyser();
		Assert.Null(a.getSum());
		Assert.Null(a.getAverage());
		Assert.Null(a.getVariance());
		Assert.Null(a.getStandardDeviation());
		Assert.Equal(0, a.getRadiusLength2());
		Assert.Equal(0, a.getRadiusLength4());
		Assert.Null(CarryDataAnalyser.getAveragePoint(new List<CarryPoint>()));
		Assert.Null(CarryDataAnalyser.getCenterPoint(null));
	}

	[Fact]
	public void TwoPointsDistance()
	{
		Assert.Equal(5, CarryDataAnalyser.getTwoPointsDistance(new CarryPoint(1, -1), new CarryPoint(4, 3)), 9);
		Assert.Equal(0, CarryDataAnalyser.getTwoPointsDistance(new CarryPoint(1, 1), null));
	}
}

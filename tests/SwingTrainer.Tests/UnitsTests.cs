/*
 * Checks MemoryScript's unit handling on a component added to a fresh GameObject, with or without
 * a stored user unit. The conversion-factor rows test both directions for each unit type, and a
 * type outside the listed ones passes values through unchanged. The user-unit rows check that a
 * value is converted only when its system differs from the stored one. The label rows check which
 * unit text is written and which component receives it.
 */
using UnityEngine;
using Xunit;
using U = MemoryScript.UnitsType;

// MemoryScript's unit rules: conversion factors, conversion into and out of the user's system, unit labels.
public class UnitsTests
{
	static MemoryScript Mem(string unit)
	{
		MemoryScript m = new GameObject("mem").AddComponent<MemoryScript>();
		// A null unit skips saving, so the component has no stored unit and the null rows expect
		// the value back unchanged.
		if (unit != null) m.M_SaveUserUnit(unit);
		return m;
	}

	/// <summary>
	/// Rows give the input, its US-to-metric result and its metric-to-US result: 100 yards gives
	/// 91.44 m and 100 m gives 109.36 yds, while type 9 leaves 7 as 7 both ways.
	/// </summary>
	[Theory]
	[InlineData(U.UNIT_LENGTH, 10f, 25.4f, 3.937f)]
	[InlineData(U.UNIT_DISTANCE, 100f, 91.44f, 109.36f)]
	[InlineData(U.UNIT_WEIGHT, 100f, 45.36f, 220.46f)]
	[InlineData(U.UNIT_SPEED, 100f, 160.9344f, 62.137119f)]
	[InlineData((U)9, 7f, 7f, 7f)]
	public void ConversionFactors(U type, float v, float toMetric, float toUS)
	{
		MemoryScript m = Mem(null);
		// The precision argument rounds both sides to three decimals, so 10 / 2.54 = 3.93700…
		// matches 3.937.
		Assert.Equal(toMetric, m.USToMetric(v, type), 3);
		Assert.Equal(toUS, m.MetricToUS(v, type), 3);
	}

	/// <summary>
	/// The flag says whether the input is metric; conversion happens only when the stored system
	/// differs, e.g. "Metric" with a yard value turns 100 into 91.44.
	/// </summary>
	[Theory]
	[InlineData(null, true, 100f, 100f)]       // no unit stored: unchanged
	[InlineData("Metric", true, 100f, 100f)]   // same system: unchanged
	[InlineData("Metric", false, 100f, 91.44f)] // yards shown in metres
	[InlineData("US", true, 100f, 109.36f)]     // metres shown in yards
	public void ValueToUserUnit(string unit, bool isMetricValue, float v, float expected)
	{
		Assert.Equal(expected, Mem(unit).getValueToLocUnit(v, U.UNIT_DISTANCE, isMetricValue), 3);
	}

	/// <summary>
	/// The inverse direction: a value in the user's system is returned in the asked system, so a
	/// "US" user's 100 yds asked as metric gives 91.44.
	/// </summary>
	[Theory]
	[InlineData(null, true, 100f, 100f)]
	[InlineData("Metric", true, 100f, 100f)]
	[InlineData("Metric", false, 100f, 109.36f)] // user's metres asked as yards
	[InlineData("US", true, 100f, 91.44f)]       // user's yards asked as metres
	public void ValueFromUserUnit(string unit, bool isMetricValue, float v, float expected)
	{
		Assert.Equal(expected, Mem(unit).getValueFromLocUnit(v, U.UNIT_DISTANCE, isMetricValue), 3);
	}

	[Theory]
	[InlineData("Metric", U.UNIT_LENGTH, "cm")]
	[InlineData("US", U.UNIT_LENGTH, "in")]
	[InlineData("Metric", U.UNIT_DISTANCE, "m")]
	[InlineData("US", U.UNIT_DISTANCE, "yds")]
	[InlineData("Metric", U.UNIT_WEIGHT, "kg")]
	[InlineData("US", U.UNIT_WEIGHT, "lbs")]
	[InlineData("Metric", U.UNIT_SPEED, "kmh")]
	[InlineData("US", U.UNIT_SPEED, "mph")]
	public void UnitLabelOnUILabel(string unit, U type, string expected)
	{
		GameObject g = new GameObject("unit");
		UILabel label = g.AddComponent<UILabel>();
		// Without a label-type argument the unit text goes to the object's UILabel.
		Mem(unit).setUnitLabel(g, type);
		Assert.Equal(expected, label.text);
	}

	[Fact]
	public void UnitLabelTypeChoosesTheComponent()
	{
		MemoryScript m = Mem("Metric");
		GameObject g = new GameObject("unit");
		TextMesh mesh = g.AddComponent<TextMesh>();
		UILabel label = g.AddComponent<UILabel>();
		// Label type 1 writes to the TextMesh and leaves the UILabel at its empty initial text.
		m.setUnitLabel(g, U.UNIT_WEIGHT, 1);
		Assert.Equal("kg", mesh.text);
		Assert.Equal("", label.text);
		m.setUnitLabel(g, U.UNIT_LENGTH, 2); // unknown label type: nothing written
		Assert.Equal("kg", mesh.text);
		Assert.Equal("", label.text);
	}
}

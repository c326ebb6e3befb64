/// <summary>
/// Holds one double, testT; clone returns a shallow member-wise copy as object.
/// </summary>
public class TestClassA
{
	public TestClassA(){}
	// param
	private double	_testT;
	public double	testT{ get{ return _testT; } set{ _testT = value; } }
	// method
	public object clone()
	{
		TestClassA t;
		t = (TestClassA)this.MemberwiseClone();
		return t;
	}
}

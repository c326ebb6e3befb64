/*
 * Numbers Android resolution groups one to seven, with Unknown as zero.
 */
namespace UnityEngine
{
	// Android resolution generations
	public enum AndroidGeneration : int {
		Unknown = 0,
		Android_800480 = 1,
		Android_960540 = 2,
		Android_960640 = 3,
		Android_1280720 = 4,
		Android_1280800 = 5,
		Android_19201080 = 6,
		Android_25601600 = 7
	}
}

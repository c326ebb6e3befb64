/*
 * Converts a length between centimetres and inches: model 1 gives inches, model 2 centimetres, and
 * any other model gives -1.
 */
using UnityEngine;

public class DataChansform
{
	public DataChansform ()
	{
	}
	//inch = 1 , cm = 2
	private double Unit_transform (double val, int model) {
		if(model == 1) return val * 0.3937;
		if(model == 2) return val * 2.54;

		return -1;
	}
}

/*
 * Mutable pair of double coordinates; the parameterless constructor gives (0, 0), which summing
 * code starts from.
 */
using UnityEngine;
public class CarryPoint {
	private double _pointX;
	private double _pointY;
	public CarryPoint () {
		
	}
	public CarryPoint (double pX, double pY) {
		_pointX = pX;
		_pointY = pY;
	}
	public double pointX {
		get {
			return _pointX;
		}
		set {
			_pointX = value;
		}
	}
	public double pointY {
		get {
			return _pointY;
		}
		set {
			_pointY = value;
		}
	}
	
}

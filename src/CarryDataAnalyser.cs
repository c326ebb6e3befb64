/*
 * Analyses a list of 2D CarryPoint samples. The constructor builds three cached lists in a fixed
 * order: absolute per-axis offsets from the mean, an output list with outliers removed, and each
 * point's distance from the mean. Outlier removal reads the offset list by index, so the offsets
 * must exist first and stay parallel to the input list. The radius methods either read these
 * caches or recompute statistics from the raw list, and each gives a different size for the
 * spread. Sum, mean, variance and standard deviation work per axis, return null on a null or empty
 * list, and divide by the point count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class CarryDataAnalyser {
	/// <summary>
	/// Raw input points; every statistic and cache comes from this list, and replacing it through
	/// the property does not rebuild the caches.
	/// </summary>
	private List<CarryPoint> _carryDataList;
	/// <summary>
	/// Absolute per-axis distance of each input point from the mean, in the same order as the input
	/// list.
	/// </summary>
	private List<CarryPoint> _carryOffsetList;
	/// <summary>
	/// Euclidean distance of each input point from the mean, in input order.
	/// </summary>
	private List<double> _carryDisList;
	/// <summary>
	/// Input points minus those lying beyond one standard deviation on either axis.
	/// </summary>
	private List<CarryPoint> _carryOutputList;
	/// <summary>
	/// Leaves every list null; only the other constructor builds the caches.
	/// </summary>
	public CarryDataAnalyser () {

	}
	public CarryDataAnalyser (List<CarryPoint> carryList) {
		carryDataList = carryList;
		// Must run before calcCarryOutputList, which reads the offsets by index.
		calcCarryOffsetList ();
		calcCarryOutputList ();
		calcCarryDisList ();
	}
	public List<CarryPoint> carryDataList {
		get {
			return _carryDataList;
		}
		set {
			_carryDataList = value;
		}
	}
	public List<CarryPoint> carryOffsetList {
		get {
			return _carryOffsetList;
		}
		set {
			_carryOffsetList = value;
		}
	}
	public List<double> carryDisList {
		get {
			return _carryDisList;
		}
		set {
			_carryDisList = value;
		}
	}
	public List<CarryPoint> carryOutputList {
		get {
			return _carryOutputList;
		}
		set {
			_carryOutputList = value;
		}
	}
	/**
	* 求取重心位置
	**/
	public CarryPoint getCenterPoint () {
		// Mean of the outlier-filtered points, not the bounding-box centre that the static
		// overload returns.
		CarryPoint cp;
		cp = getAveragePoint (_carryOutputList);
		return cp;
	}
	/**
	* 利用輸出點集合得取半徑長度
	**/
	public double getRadiusLength () {
		// Largest distance from the filtered mean to any filtered point, so the circle encloses
		// every kept point; an empty output list leaves R at 0.
		double R = 0;
		CarryPoint centerPoint = this.getCenterPoint ();
		foreach (CarryPoint item in _carryOutputList) {
			double tempRadius = getTwoPointsDistance (item, centerPoint);
			if (tempRadius > R) {
				R = tempRadius;
			}
		}
		return R;

	}
	/**
	* 方法一:算法使用偏差量的標準差為半徑。
	**/
	public double getRadiusLength2 () {
		// Standard deviation of the absolute offsets on each axis, taking the larger axis; because
		// the offsets are absolute, their mean is the mean absolute deviation, so the result
		// differs from getRadiusLength4 on the same data.
		double R = 0;
		CarryPoint absAvgPoint;
		if (_carryDataList == null || _carryDataList.Count == 0) {
			Debug.Log ("Carry data is not exist");
			return 0;
		}
		CarryPoint sumOfAbs = new CarryPoint ();
		foreach (CarryPoint item in _carryOffsetList) {
			sumOfAbs.pointX += item.pointX;
			sumOfAbs.pointY += item.pointY;
		}
		absAvgPoint = new CarryPoint (sumOfAbs.pointX / _carryOffsetList.Count, sumOfAbs.pointY / _carryOffsetList.Count);
		double varianceX = 0;
		double varianceY = 0;
		foreach (CarryPoint item in _carryOffsetList) {
			varianceX += Math.Pow (item.pointX - absAvgPoint.pointX, 2);
			varianceY += Math.Pow (item.pointY - absAvgPoint.pointY, 2);
		}
		CarryPoint carryVariance = new CarryPoint (varianceX / _carryDataList.Count, varianceY / _carryDataList.Count);
		double stdDevX = Math.Pow (carryVariance.pointX, 0.5);
		double stdDevY = Math.Pow (carryVariance.pointY, 0.5);
		CarryPoint carryStdDev = new CarryPoint (stdDevX, stdDevY);
		// Both square roots are non-negative, so Math.Abs changes nothing here; on a tie the Y
		// value is used.
		if (Math.Abs (carryStdDev.pointX) > Math.Abs (carryStdDev.pointY)) {
			R = Math.Abs (carryStdDev.pointX);
		} else {
			R = Math.Abs (carryStdDev.pointY);
		}
		return R;
	} 
	/**
	* 方法二:計算重心點到各重心點距離。
	**/
	public double getRadiusLength3 () {
		// Farthest raw point from the raw mean, read from the distances cached by the constructor;
		// outliers are included, unlike in getRadiusLength.
		double R = 0;
		foreach (double item in _carryDisList) {
			if (item > R) {
				R = item;
			}
		}
		return R;
	}
	/**
	* 方法三:算法使用原始點的標準差為半徑。
	**/
	public double getRadiusLength4 () {
		// Population standard deviation of the raw points per axis, and the larger axis wins; x
		// values 0, 2, 4, 10 give mean 4, variance 56/4 = 14 and about 3.74.
		double R = 0;
		if (_carryDataList == null || _carryDataList.Count == 0) {
			Debug.Log ("Carry data is not exist");
			return 0;
		}
		CarryPoint avgPoint = getAverage ();
		double varianceX = 0;
		double varianceY = 0;
		foreach (CarryPoint item in _carryDataList) {
			varianceX += Math.Pow (item.pointX - avgPoint.pointX, 2);
			varianceY += Math.Pow (item.pointY - avgPoint.pointY, 2);
		}
		CarryPoint carryVariance = new CarryPoint (varianceX / _carryDataList.Count, varianceY / _carryDataList.Count);
		double stdDevX = Math.Pow (carryVariance.pointX, 0.5);
		double stdDevY = Math.Pow (carryVariance.pointY, 0.5);
		CarryPoint carryStdDev = new CarryPoint (stdDevX, stdDevY);
		if (Math.Abs (carryStdDev.pointX) > Math.Abs (carryStdDev.pointY)) {
			R = Math.Abs (carryStdDev.pointX);
		} else {
			R = Math.Abs (carryStdDev.pointY);
		}
		return R;
	}
	public double getRadiusLength5 (CarryPoint centerPoint) {
		// Farthest raw point from a centre the caller supplies; a null centre makes every distance
		// 0 through getTwoPointsDistance, so R is 0.
		double R = 0;
		List<double> tempDisList = new List<double> ();
		foreach (CarryPoint item in carryDataList) {
			tempDisList.Add (getTwoPointsDistance (item, centerPoint));
		}
		foreach (double item in tempDisList) {
			if (item > R) {
				R = item;
			}
		}
		return R;

	}
	/**
	* 計算從重心點出發的各點座標偏差值
	**/
	private void calcCarryOffsetList () {
		// Offsets are absolute, so only their size per axis is kept, not which side of the mean
		// the point lies on.
		_carryOffsetList = new List<CarryPoint> ();
		CarryPoint avgPoint = getAverage ();
		if (avgPoint != null) {
			Debug.Log ("Avg:" + avgPoint.pointX + "," + avgPoint.pointY);
		}
		foreach (CarryPoint item in carryDataList) {
			_carryOffsetList.Add (new CarryPoint (Math.Abs (item.pointX - avgPoint.pointX), Math.Abs (item.pointY - avgPoint.pointY)));
		}
	}
	/**
	* 計算輸出點集合
	**/
	private void calcCarryOutputList () {
		// Starts as a copy of the input list so that removals leave carryDataList unchanged.
		_carryOutputList = new List<CarryPoint> ();
		foreach (CarryPoint item in carryDataList) {
			_carryOutputList.Add (item);
		}
		Debug.Log ("OUTPUT LIST:" + _carryOutputList.Count);
		CarryPoint standardPoint = this.getStandardDeviation ();
		List<CarryPoint> deletePoints = new List<CarryPoint> ();
		foreach (CarryPoint tempPoint in _carryOffsetList) {
			// A point is dropped when its offset on either axis exceeds that axis's standard
			// deviation. For x values 0, 2, 4, 10 with equal y: mean 4, deviation about 3.74,
			// offsets 4, 2, 0, 6, so 0 and 10 are removed. The equal y values give deviation 0 and
			// offset 0, and 0 is not greater than 0.
			if (Math.Abs (tempPoint.pointX) > Math.Abs (standardPoint.pointX) || Math.Abs (tempPoint.pointY) > Math.Abs (standardPoint.pointY)) {
				Debug.Log ("System.Math.Abs(tempPoint.pointX):" + Math.Abs (tempPoint.pointX) + ",,System.Math.Abs(standardPoint.pointX):" + Math.Abs (standardPoint.pointX));
				// IndexOf finds this offset's position, and that position picks the matching input
				// point because both lists share the same order.
				deletePoints.Add (_carryOutputList [_carryOffsetList.IndexOf (tempPoint)]);
			}
		}
		// Removal waits until the scan ends so that the output list keeps its indices while the
		// loop above reads them.
		foreach (CarryPoint data in deletePoints) {
			_carryOutputList.Remove (data);
		}
	}
	/**
	* 計算各點與重心距離。
	**/
	private void calcCarryDisList () {
		_carryDisList = new List<double> ();
		CarryPoint avgPoint = getAverage ();
		foreach (CarryPoint item in carryDataList) {
			_carryDisList.Add (getTwoPointsDistance (item, avgPoint));
		}
	}
	/**
	*　求取變異數(Variance) 或偏差平方和(sum of squared deviations)
	**/
	public CarryPoint getVariance () {
		// Divides by N, giving the population variance; x values 1 and 3 have mean 2 and variance
		// 1.
		if (_carryDataList == null || _carryDataList.Count == 0) {
			Debug.Log ("Carry data is not exist");
			return null;
		}
		CarryPoint avgPoint = getAverage ();
		double varianceX = 0;
		double varianceY = 0;
		foreach (CarryPoint item in carryDataList) {
			varianceX += Math.Pow (item.pointX - avgPoint.pointX, 2);
			varianceY += Math.Pow (item.pointY - avgPoint.pointY, 2);
		}
		CarryPoint carryVariance = new CarryPoint (varianceX / _carryDataList.Count, varianceY / _carryDataList.Count);
		return carryVariance;

	}
	/**
	* 求取標準差(Standard deviations)
	**/
	public CarryPoint getStandardDeviation () {
		if (_carryDataList == null || _carryDataList.Count == 0) {
			Debug.Log ("Carry data is not exist");
			return null;
		}
		CarryPoint varianc = getVariance ();
		double stdDevX = Math.Pow (varianc.pointX, 0.5);
		double stdDevY = Math.Pow (varianc.pointY, 0.5);
		CarryPoint carryStdDev = new CarryPoint (stdDevX, stdDevY);
		return carryStdDev;
	}
	/**
	* 求取一組資料的總和值。
	**/
	public CarryPoint getSum () {
		if (_carryDataList == null || _carryDataList.Count == 0) {
			Debug.Log ("Carry data is not exist");
			return null;
		}
		double sumX = 0;
		double sumY = 0;
		foreach (CarryPoint item in carryDataList) {
			sumX += item.pointX;
			sumY += item.pointY;
		}
		CarryPoint sumCp = new CarryPoint (sumX, sumY);
		return sumCp;
	}
	/**
	* 求取一組資料的平均值。
	**/
	public CarryPoint getAverage () {
		if (_carryDataList == null || _carryDataList.Count == 0) {
			Debug.Log ("Carry data is not exist");
			return null;
		}
		CarryPoint sumCp = getSum ();
		CarryPoint avgCp = new CarryPoint (sumCp.pointX / _carryDataList.Count, sumCp.pointY / _carryDataList.Count);
		return avgCp;
	}
	/**
	* 求取一組CarryPoint 集合中的平均點位置
	* @param targetPoints 目標集合
	* @return 輸出目標集合的重心點位置。
	**/
	public static CarryPoint getAveragePoint (List<CarryPoint> targetPoints) {
		// Same mean as getAverage but for any list; getCenterPoint uses it on the filtered output.
		if (targetPoints == null || targetPoints.Count == 0) {
			Debug.Log ("targetPoints data is not exist");
			return null;
		}
		double sumX = 0;
		double sumY = 0;
		foreach (CarryPoint item in targetPoints) {
			sumX += item.pointX;
			sumY += item.pointY;
		}
		CarryPoint sumCp = new CarryPoint (sumX, sumY);
		CarryPoint avgCp = new CarryPoint (sumCp.pointX / targetPoints.Count, sumCp.pointY / targetPoints.Count);
		return avgCp;
	}
	/**
	* 求取一組CarryPoint 集合中最大最小值的中心位置
	* @param targetPoints 目標集合
	* @return 輸出目標集合的最大最小值的中心位置。
	**/
	public static CarryPoint getCenterPoint (List<CarryPoint> targetPoints) {
		if (targetPoints == null || targetPoints.Count == 0) {
			Debug.Log ("targetPoints data is not exist");
			return null;
		}
		// The extremes start at the first point so negative coordinates are handled. The result is
		// the middle of the bounding box: x values 0, 1, 10 give 5, whereas their mean is about
		// 3.67.
		double maxX = targetPoints [0].pointX;
		double minX = targetPoints [0].pointX;
		double maxY = targetPoints [0].pointY;
		double minY = targetPoints [0].pointY;
		foreach (CarryPoint item in targetPoints) {
			if (maxX < item.pointX) {
				maxX = item.pointX;
			}
			if (minX > item.pointX) {
				minX = item.pointX;
			}
			if (maxY < item.pointY) {
				maxY = item.pointY;
			}
			if (minY > item.pointY) {
				minY = item.pointY;
			}
		}
		Debug.Log (string.Format ("Max X:{0},Min X:{1},Max Y:{2},Min Y{3}", maxX, minX, maxY, minY));
		CarryPoint centerCp = new CarryPoint ((maxX + minX) / 2, (maxY + minY) / 2);
		return centerCp;
	}
	/**
	* 顯示兩點座標間的直線長度，毛股兩點中有一點座標為null 則方法返回值為0。
	* @param point1
	* @param point2
	* @return result
	**/ 
	public static double getTwoPointsDistance (CarryPoint point1, CarryPoint point2) {
		double result = 0;
		// A null point gives a distance of 0 instead of an exception.
		if (point1 == null || point2 == null) {
			Debug.Log ("Error:point1 or point2 is null");
			return 0;
		}
		double lengthX = point1.pointX - point2.pointX;
		double lengthY = point1.pointY - point2.pointY;
		result = Math.Sqrt (Math.Pow (lengthX, 2) + Math.Pow (lengthY, 2));
		return result;

	}
}

/******************************************************************************
SwingRecord
swing record info
******************************************************************************/
public class SwingRecord
{
	/// <summary>
	/// Leaves every field at its default: doubles and ints 0, strings null, bLeftHand false.
	/// </summary>
	public SwingRecord(){}
	// var
	private double		_addrLie;
	/// <summary>
	/// Each property passes straight through to its backing field with no range check, so negative,
	/// NaN or infinite values are stored unchanged.
	/// </summary>
	public double	addrLie{ get{ return _addrLie; } set{ _addrLie = value; } }
	private double		_addrPress;
	public double	addrPress{ get{ return _addrPress; } set{ _addrPress = value; } }
	private double		_attackAngle;
	public double	attackAngle{ get{ return _attackAngle; } set{ _attackAngle = value; } }
	private double		_bearing;
	public double	bearing{ get{ return _bearing; } set{ _bearing = value; } }
	private double		_corrTwist;
	public double	corrTwist{ get{ return _corrTwist; } set{ _corrTwist = value; } }
	private double		_impFaceAngle;
	public double	impFaceAngle{ get{ return _impFaceAngle; } set{ _impFaceAngle = value; } }
	private double		_impLieAngle;
	public double	impLieAngle{ get{ return _impLieAngle; } set{ _impLieAngle = value; } }
	private double		_impPathAngle;
	public double	impPathAngle{ get{ return _impPathAngle; } set{ _impPathAngle = value; } }
	private double		_impShaftAngle;
	public double	impShaftAngle{ get{ return _impShaftAngle; } set{ _impShaftAngle = value; } }
	private double		_impMph;
	public double	impMph{ get{ return _impMph; } set{ _impMph = value; } }
	private double		_maxMph;
	/// <summary>
	/// Nothing here links impMph and maxMph; each is set on its own and no ordering between them is
	/// enforced.
	/// </summary>
	public double	maxMph{ get{ return _maxMph; } set{ _maxMph = value; } }
	private double		_swingArc;
	public double	swingArc{ get{ return _swingArc; } set{ _swingArc = value; } }
	private int		_backMs;
	/// <summary>
	/// The millisecond fields are ints, so any fractional value must be converted before it is
	/// assigned.
	/// </summary>
	public int		backMs{ get{ return _backMs; } set{ _backMs = value; } }
	private int		_downMs;
	public int		downMs{ get{ return _downMs; } set{ _downMs = value; } }
	private int		_impRec;
	public int		impRec{ get{ return _impRec; } set{ _impRec = value; } }
	private int		_sosRec;
	public int		sosRec{ get{ return _sosRec; } set{ _sosRec = value; } }
	private int		_tosRec;
	/// <summary>
	/// impRec, sosRec and tosRec are separate ints; setting one does not change the others or any
	/// anchor index below.
	/// </summary>
	public int		tosRec{ get{ return _tosRec; } set{ _tosRec = value; } }
	private int		_impType;
	public int		impType{ get{ return _impType; } set{ _impType = value; } }
	private double		_distance;
	public double	distance{ get{ return _distance; } set{ _distance = value; } }
	private double		_deviation;
	public double	deviation{ get{ return _deviation; } set{ _deviation = value; } }
	private double		_launchH;
	public double	launchH{ get{ return _launchH; } set{ _launchH = value; } }
	private double		_launchV;
	public double	launchV{ get{ return _launchV; } set{ _launchV = value; } }
	private double		_spinH;
	public double	spinH{ get{ return _spinH; } set{ _spinH = value; } }
	private double		_spinV;
	public double	spinV{ get{ return _spinV; } set{ _spinV = value; } }
	private double		_ballSpeed;
	public double	ballSpeed{ get{ return _ballSpeed; } set{ _ballSpeed = value; } }
	private string		_backPointsStr;
	/// <summary>
	/// All point strings stay null until assigned, so any reader must handle null as well as an
	/// empty string.
	/// </summary>
	public string	backPointsStr{ get{ return _backPointsStr; } set{ _backPointsStr = value; } }
	private string		_downPointsStr;
	public string	downPointsStr{ get{ return _downPointsStr; } set{ _downPointsStr = value; } }
	private string		_backHandPointsStr;
	public string	backHandPointsStr{ get{ return _backHandPointsStr; } set{ _backHandPointsStr = value; } }
	private string		_downHandPointsStr;
	public string	downHandPointsStr{ get{ return _downHandPointsStr; } set{ _downHandPointsStr = value; } }
	private string		_ballPointsStr;
	public string	ballPointsStr{ get{ return _ballPointsStr; } set{ _ballPointsStr = value; } }
	private int		_fileType;
	/// <summary>
	/// fileType is a bare int; no set of allowed values is enforced here.
	/// </summary>
	public int		fileType { get{ return _fileType; } set{ _fileType = value; }}
	private int		_back90AnchorIndex;
	/// <summary>
	/// The anchor indices default to 0, which looks the same as a real first index; nothing here
	/// marks an index as unset.
	/// </summary>
	public int		back90AnchorIndex { get{ return _back90AnchorIndex; } set{ _back90AnchorIndex = value; }}
	private int		_down90AnchorIndex;
	public int		down90AnchorIndex { get{ return _down90AnchorIndex; } set{ _down90AnchorIndex = value; }}
	private int		_topBackAnchorIndex;
	public int		topBackAnchorIndex { get{ return _topBackAnchorIndex; } set{ _topBackAnchorIndex = value; }}
	private int		_impactAnchorIndex;
	public int		impactAnchorIndex { get{ return _impactAnchorIndex; } set{ _impactAnchorIndex = value; }}
	private double		_lieAddr;
	/// <summary>
	/// lieAddr and lieImpact are stored apart from addrLie and impLieAngle; writing one never
	/// updates the other.
	/// </summary>
	public double	lieAddr { get{ return _lieAddr; } set{ _lieAddr = value; }}
	private double		_lieImpact;
	public double	lieImpact { get{ return _lieImpact; } set{ _lieImpact = value; }}
	private double		_leanAddr;
	public double	leanAddr { get{ return _leanAddr; } set{ _leanAddr = value; }}
	private double		_leanImp;
	public double	leanImp { get{ return _leanImp; } set{ _leanImp = value; }}
	private bool		_bLeftHand;
	/// <summary>
	/// Defaults to false until assigned.
	/// </summary>
	public bool		bLeftHand { get{ return _bLeftHand; } set{ _bLeftHand = value; }}
	// method
	public object clone()
	{
		// Every field is a value type or an immutable string, so after MemberwiseClone the copy
		// and the original can be changed independently; assigning a new string to the copy only
		// replaces its own reference.
		SwingRecord newItem;
		// The cast holds because MemberwiseClone returns an object of this instance's runtime
		// type; callers get object back and must cast it themselves.
		newItem = (SwingRecord)this.MemberwiseClone();
		return newItem;
	}
}

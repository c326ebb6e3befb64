using UnityEngine;

/// <summary>
/// Using NGUI text component to create 3D Label
/// </summary>
public class KenLabelScript : MonoBehaviour {
	/// <summary>
	/// string content for 3D Text gameobject to display at first
	/// </summary>
    public GameObject Obj3D_Text;
	/// <summary>
	/// Font color
	/// </summary>
    public Material TextColor;
	/// <summary>
	/// focus string content
	/// </summary>
	public string OnSelectString = "|";
	/// <summary>
	/// predefined string content
	/// </summary>
    public string PreText;
	/// <summary>
	/// predefined string content font color
	/// </summary>
    public Material PreTextColor;
	/// <summary>
	/// max length of string content which to be caught
	/// </summary>
	public int nLength;
	/// <summary>
	/// special sign to show
	/// </summary>
	public string PasswordShowSymbol = "*";
	/// <summary>
	/// if true, sign instead of string to show
	/// </summary>
    public bool isPassword;
	/// <summary>
	/// store registered text
	/// </summary>
	private string m_Text = string.Empty;
	/// <summary>
	/// if true, it is focused
	/// </summary>
    private bool m_isSelect = false;
	/// <summary>
	/// apple default keyboard
	/// </summary>
    private iPhoneKeyboard keyboard;
	
	
	public string Text
    {
        get
        {
            return this.m_Text;
        }
        set
        {
            this.m_Text = value;
        }
    }
	
    // Use this for initialization
    void Start()
    {
        this.Obj3D_Text.GetComponent<TextMesh>().text = this.PreText;
        this.Obj3D_Text.renderer.material = ((PreTextColor) != null ? PreTextColor : TextColor);
    }

	/// <summary>
	/// control event when button is select
	/// </summary>
	/// <param name='isSelected'>
	/// is selected.
	/// </param>
    void OnSelect(bool isSelected)
    {
        NGUIDebug.Log("func[OnClick] m_isSelected:" + this.m_isSelect.ToString(), Color.white);

        if (isSelected == true)
        {
            if (this.isPassword == false)
            {
                NGUIDebug.Log("func[OnSelect] m_Text:" + this.m_Text, Color.white);
            }

            this.m_isSelect = true;

            this.Obj3D_Text.GetComponent<TextMesh>().text = this.OnSelectString;

            if (this.keyboard == null)
            {
                return;
            }
            else
            {
                if (this.keyboard.active == true)
                {
                    return;
                }

                NGUIDebug.Log("func[OnSelect] iPhone is Open", Color.white);

                this.keyboard = iPhoneKeyboard.Open(this.m_Text, iPhoneKeyboardType.Default);
            }
        }

    }
	// Update is called once per frame
	void Update () {
		if( (this.keyboard != null) && (this.keyboard.done == true) && (this.m_isSelect == true) && (this.keyboard.active == false) ) 
		{
            this.m_Text = this.keyboard.text;
			//Catch registered string
			if( this.m_Text.Length > this.nLength )
            {
                this.m_Text = this.m_Text.Substring(0, this.nLength);
            }
            if (this.isPassword == false)
            {
                NGUIDebug.Log("func[Update] this is after substring m_Text:" + this.m_Text, Color.white);
            }
			
			//Remove default string
            if (this.Obj3D_Text.GetComponent<TextMesh>().text == "|")
            {
                this.Obj3D_Text.GetComponent<TextMesh>().text = string.Empty;
            }
			
			//Show string
            if (this.isPassword == false)
            {
                this.Obj3D_Text.GetComponent<TextMesh>().text = this.m_Text;
            }
            else
            {
				//If password, show special sign
                string strPreText = string.Empty;

                for (int i = 1; i <= this.m_Text.Length; i++)
                {
                    strPreText += this.PasswordShowSymbol;
                }
                
                this.Obj3D_Text.GetComponent<TextMesh>().text = strPreText;
                NGUIDebug.Log("func[Update] Password:" + this.Obj3D_Text.GetComponent<TextMesh>().text, Color.white);
            }
			
			this.Obj3D_Text.renderer.material = TextColor;
            this.m_isSelect = false;
		}
	}

    void OnGUI()
    {
        if ((this.m_isSelect == true) && (this.keyboard == null))
        {
            this.keyboard = new iPhoneKeyboard(this.m_Text, iPhoneKeyboardType.Default, false, false, false, false);
            this.keyboard.active = true;

            NGUIDebug.Log("func[OnGUI] keyboard.active:" + this.keyboard.active.ToString(), Color.white);
            NGUIDebug.Log("func[OnGUI] keyboard:" + this.keyboard, Color.white);
            NGUIDebug.Log("func[OnGUI] m_isSelect:" + this.m_isSelect.ToString(), Color.white);

        }
    }
}

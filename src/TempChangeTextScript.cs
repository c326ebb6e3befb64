/*
 * Displays text in the TextMesh on the same object and, once the object is selected, appends the
 * keys typed each frame to that text. Start sets the first text and font size, OnSelect turns
 * typing on and shows the select marker, and Update reads Input.inputString while typing is on.
 */
using System;

using UnityEngine;


/// <summary>
/// For test textbox.
/// </summary>
public class TempChangeTextScript : MonoBehaviour
{
	/// <summary>
	/// Init string.
	/// </summary>
	public string strText = string.Empty;
	/// <summary>
	/// On selected string.
	/// </summary>
	public string OnSelectString = "|";
	/// <summary>
	/// String font size.
	/// </summary>
	public int nFontSize;
	/// <summary>
	/// The lenght of string.
	/// </summary>
	public int strLength;
	/// <summary>
	/// Display as password?
	/// </summary>
	public bool isPassword;
	/// <summary>
	/// The string which be mapped as password.
	/// for example:123->(show)123/(mapping)***.
	/// </summary>
	public string PasswordShowSymbol = "*";

	/// <summary>
	/// Kept apart from the TextMesh: setting Text does not change what is shown, and typing does
	/// not change Text.
	/// </summary>
	private string m_Text = string.Empty;

	/// <summary>
	/// userd for checking is on select.
	/// </summary>
	private bool m_isSelect = false;

	private iPhoneKeyboard keyboard;

	void Start()
	{
		gameObject.GetComponent<TextMesh>().text = strText;
		gameObject.GetComponent<TextMesh>().fontSize = nFontSize;
	}
	
	void OnSelect(bool isSelected)
	{
		NGUIDebug.Log("func[OnSelect] isSelected:"+isSelected.ToString(), Color.white);
		this.m_isSelect = isSelected;
		if (isSelected)
		{
			gameObject.GetComponent<TextMesh>().text = OnSelectString;
		}
		 
	}

	/// <summary>
	/// User for other class to change.
	/// </summary>
	public string Text 
	{
		get
		{
			return m_Text;
		}
		set
		{
			m_Text = value;
		}
	}

	void Update()
	{
		if (m_isSelect && Input.anyKeyDown)
		{
			NGUIDebug.Log("func[Update] Input.InputString" + Input.inputString, Color.white);

			// Clears a shown "|" on the first key so typed characters replace the marker.
			if (gameObject.GetComponent<TextMesh>().text == "|")
			{
				gameObject.GetComponent<TextMesh>().text = string.Empty;
			}

			
			//测试用,设置文本字符串长度.
			if (strLength == 0)
			{
				gameObject.GetComponent<TextMesh>().text += Input.inputString;
				return;
			}
			else if (strLength > 0)
			{
				// For example, with strLength 3 and "ab" shown, only one more typed character is
				// appended; a negative strLength appends nothing.
				if (strLength >= gameObject.GetComponent<TextMesh>().text.Length + Input.inputString.Length)
				{
					gameObject.GetComponent<TextMesh>().text += Input.inputString;
				}
				else if (strLength > gameObject.GetComponent<TextMesh>().text.Length)
				{
					gameObject.GetComponent<TextMesh>().text += Input.inputString.Substring(0,strLength - gameObject.GetComponent<TextMesh>().text.Length);
				}
			}
			 
		}
	}
	 
}

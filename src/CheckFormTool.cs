/*
 * Validates form text against regular expressions stored under string keys. checkFormField maps an
 * int cast from formFieldType to a key. A password must match the general pattern and fail both
 * the digits-only and the letters-only patterns.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
public class CheckFormTool {
	private Dictionary<string, string> regexStrDic;
	public enum formFieldType {
		/**
		 * FEIDL_EMIAL:Email欄位格式
		 **/
		FIELD_EMIAL,
		/**
		 * FIELD_PASSWORD:password欄位格式
		 **/
		FIELD_PASSWORD
	};
	public CheckFormTool () {
		regexStrDic = new Dictionary<string, string> ();
		// Has no ^ or $ anchors, so a match anywhere in the text is enough.
		regexStrDic.Add ("email", "\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*");
		// First character is a letter or digit, followed by 5 to 19 word characters (letters,
		// digits or underscore), so 6 to 20 characters in all.
		regexStrDic.Add ("password", "^[a-zA-Z0-9]\\w{5,19}$");
		regexStrDic.Add ("passwordOnlyNumeric", "^[0-9]{6,20}$");
		regexStrDic.Add ("passwordOnlyString", "^[a-zA-Z]{6,20}$");
	}
	public bool checkFormField (string fieldContent, int type) {
		bool result = false;
		//判別該欄位代表的形式並查表轉換為正規表示法
		switch (type) {
		case (int)formFieldType.FIELD_EMIAL:
			result = checkRegex (fieldContent, regexStrDic ["email"]);
			break;
		case (int)formFieldType.FIELD_PASSWORD:
			//檢查是否為輸入6-20 位英數字組合
			result = checkRegex (fieldContent, regexStrDic ["password"]);
			//檢查是否為6-20 位純數字組合
			if (checkRegex (fieldContent, regexStrDic ["passwordOnlyNumeric"])
			    ||
					//檢查是否為6-20 位純字母組合
			    checkRegex (fieldContent, regexStrDic ["passwordOnlyString"])) {
				// abc123 passes; abcdef matches the general pattern but also letters-only, so it
				// is rejected.
				result = false;
			}
			break;
		// Any other type value returns false.
		default:
			break;
		}
		return result;
	}

	private bool checkRegex (string testField, string testRegex) {
		// Builds a new Regex on every call.
		return new Regex (testRegex).Match (testField).Success;
	}
}

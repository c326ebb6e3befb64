/*
 * Plain holder for one user's profile values, with every field kept as a string.
 */
using UnityEngine;

public class CUserInfoData
{
    public string strUserName; 
    public string strUserAge; 
    public string strGender; 
    public string strHeigh; 
    public string strWeight; 
    public string strHand ;
    public string strUnit;
}

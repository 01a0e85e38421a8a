/*
 * Keeps global purchase and response flags and a forbidden-word list, and checks a string against
 * that list.
 */
using UnityEngine;

public class MultiplayerChat : MonoBehaviour
{
	public static bool isNowGetResponse;
	public static bool isBuyCoinSuccess;
	public static bool isAskBuyCoinDialog;
	public static int nowBuyCoinIndex = -1;
	public static int nowBuyCoinNum;
	public static string[] forbidenKeys = new string[0];
	
	public static bool isHaveForbidenWord(string str)
	{
		foreach(string key in forbidenKeys)
		{
			// Keys are trimmed first and blank ones skipped, since every string contains an empty
			// string; a match anywhere counts, so "ab" flags "xaby".
			if(key.Trim() != string.Empty && str.Contains(key.Trim()))
			{
				return true;
			}
		}
		return false;
	}
}

/*
 * IsValidEmail rejects null or empty input, then matches a regex ending in a listed top-level
 * domain or any two letters.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class emailValidator : MonoBehaviour {

	public emailValidator()
	{
		
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public static bool IsValidEmail(string email)
	{
	
		string pattern=@"^[-a-zA-Z0-9][-.a-zA-Z0-9]*@[-.a-zA-Z0-9]+(\.[-.a-zA-Z0-9]+)*\.
    (com|edu|info|gov|int|mil|net|org|biz|name|museum|coop|aero|pro|tv|[a-zA-Z]{2})$";
		// IgnorePatternWhitespace drops the line break and indent inside the pattern.
		Regex check=new Regex(pattern,RegexOptions.IgnorePatternWhitespace);
		if(string.IsNullOrEmpty(email))
		    return false;
		return check.IsMatch(email);
		}
		
}

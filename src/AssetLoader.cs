/*
 * Declares mode enums and a parameterless callback delegate, and adds extension methods that hand
 * Hashtable, Dictionary and string values to MiniJSON for encoding or decoding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public enum eEndPointsMode { AUTO, AUTOCLOSED, EXPLICIT }

public delegate void OnEndCallback();

public enum eOrientationMode { NODE, TANGENT }

public enum eWrapMode { ONCE, LOOP, }

public static class MiniJsonExtensions
{
	public static string toJson( this Hashtable obj )
	{
		return MiniJSON.jsonEncode( obj );
	}
	
	public static string toJson( this Dictionary<string,string> obj )
	{
		return MiniJSON.jsonEncode( obj );
	}
	
	
	/// <summary>
	/// The as cast yields null when the decoded JSON is not an array.
	/// </summary>
	public static ArrayList arrayListFromJson( this string json )
	{
		return MiniJSON.jsonDecode( json ) as ArrayList;
	}
	
	
	public static Hashtable hashtableFromJson( this string json )
	{
		return MiniJSON.jsonDecode( json ) as Hashtable;
	}

}

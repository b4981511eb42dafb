// Stand-in for the GameAnalytics plug-in: events and user records are queued and printed, and
// nothing is sent anywhere (the analytics service is not rebuilt).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GA
{
	public static GA_API API = new GA_API();

	public static void LogWarning(string message) { Debug.Log(message); }
}

public class GA_API
{
	public GA_Design Design = new GA_Design();
}

/// <summary>
/// Design events: an id such as "JuegoIniciado:Android", with an optional value.
/// </summary>
public class GA_Design
{
	public void NewEvent(string eventName)
	{
		Hashtable tabla = new Hashtable();
		tabla.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.EventID], eventName);
		GA_Queue.AddItem(tabla, GA_Submit.CategoryType.GA_Event, false);
	}

	public void NewEvent(string eventName, float eventValue)
	{
		Hashtable tabla = new Hashtable();
		tabla.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.EventID], eventName);
		tabla.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Value], eventValue.ToString());
		GA_Queue.AddItem(tabla, GA_Submit.CategoryType.GA_Event, false);
	}
}

public static class GA_Queue
{
	/// <summary>
	/// Queued items, oldest first.
	/// </summary>
	public static List<KeyValuePair<GA_Submit.CategoryType, Hashtable>> cola = new List<KeyValuePair<GA_Submit.CategoryType, Hashtable>>();

	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool stack)
	{
		cola.Add(new KeyValuePair<GA_Submit.CategoryType, Hashtable>(type, parameters));
		Debug.Log("GA: " + type + " " + string.Join(", ", parameters.Keys.Cast<string>().OrderBy(k => k).Select(k => k + "=" + parameters[k])));
	}
}

public class GA_Submit
{
	public enum CategoryType { GA_User, GA_Event }
}

public class GA_ServerFieldTypes
{
	public enum FieldType
	{
		EventID, Value, Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk,
		InstallPublisher, InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword
	}

	/// <summary>
	/// The name each field is sent under.
	/// </summary>
	public static readonly Dictionary<FieldType, string> Fields = new Dictionary<FieldType, string>
	{
		{ FieldType.EventID, "event_id" }, { FieldType.Value, "value" }, { FieldType.Gender, "gender" },
		{ FieldType.Birth_year, "birth_year" }, { FieldType.Friend_Count, "friend_count" }, { FieldType.Ios_id, "ios_id" },
		{ FieldType.Android_id, "android_id" }, { FieldType.Platform, "platform" }, { FieldType.Device, "device" },
		{ FieldType.Os, "os" }, { FieldType.OsVersion, "os_major" }, { FieldType.Sdk, "sdk_version" },
		{ FieldType.InstallPublisher, "install_publisher" }, { FieldType.InstallSite, "install_site" },
		{ FieldType.InstallCampaign, "install_campaign" }, { FieldType.InstallAdgroup, "install_adgroup" },
		{ FieldType.InstallAd, "install_ad" }, { FieldType.InstallKeyword, "install_keyword" }
	};
}

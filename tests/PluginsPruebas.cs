/*
 * Checks that GA_User.NewUser queues one GA_User record holding only the fields it was given, and
 * that MD5Wrapper.Md5Sum returns fixed lowercase hex digests.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The GameAnalytics user record and the MD5 helper.
/// </summary>
public class PluginsPruebas
{
	/// <summary>
	/// Fails unless the shared queue holds exactly one GA_User entry, and empties the queue for the
	/// next call.
	/// </summary>
	private static Hashtable UnicoRegistro()
	{
		KeyValuePair<GA_Submit.CategoryType, Hashtable> registro = Assert.Single(GA_Queue.cola);
		Assert.Equal(GA_Submit.CategoryType.GA_User, registro.Key);
		GA_Queue.cola.Clear();
		return registro.Value;
	}

	[Fact]
	public void NewUserEncolaUnRegistroConLosCamposDados()
	{
		GA_Queue.cola.Clear();
		new GA_User().NewUser(GA_User.Gender.Female, 0, 0);
		Hashtable tabla = UnicoRegistro();
		Assert.Equal(new[] { "friend_count", "gender" }, tabla.Keys.Cast<string>().OrderBy(k => k));
		// Gender is stored as a char and numbers as strings; of the two zeros, only friend_count
		// is kept.
		Assert.Equal('F', tabla["gender"]);
		Assert.Equal("0", tabla["friend_count"]);

		new GA_User().NewUser(GA_User.Gender.Male, 1990, null, null, "a1", null, null, null, null, null);
		tabla = UnicoRegistro();
		Assert.Equal(new[] { "android_id", "birth_year", "gender" }, tabla.Keys.Cast<string>().OrderBy(k => k));
		Assert.Equal(new object[] { 'M', "1990", "a1" }, new[] { "gender", "birth_year", "android_id" }.Select(k => tabla[k]));

		// Unknown gender with nothing else queues no record.
		new GA_User().NewUser(GA_User.Gender.Unknown, null, null);
		Assert.Empty(GA_Queue.cola);
	}

	[Fact]
	public void Md5SumDaElResumenConocido()
	{
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Wrapper.Md5Sum(""));
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
	}
}

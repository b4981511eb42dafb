/*
 * Collects whichever user attributes the caller supplies into a Hashtable keyed by the server
 * field names in GA_ServerFieldTypes.Fields, and hands it to GA_Queue as a GA_User event. The
 * three public NewUser overloads differ only in how many arguments they take; each forwards to
 * CreateNewUser and fills the omitted ones with null. A field is written only when its argument
 * carries a value, and an empty table is dropped with a warning instead of being queued.
 */
using UnityEngine;
using System.Collections;

public class GA_User
{
    /// <summary>
    /// Unknown adds no gender entry to the table.
    /// </summary>
    public enum Gender { Unknown, Male, Female };

    public GA_User()
    {

    }

    /// <summary>
    /// Minimal form with only gender, birth year and friend count; every device and install field
    /// is passed as null and so left out.
    /// </summary>
    public void NewUser(Gender gender, int? birth_year, int? friend_count)
    {
        CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null);
    }

    public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk)
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, null, null, null, null, null, null);
    }

    public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword)
    {
        CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, installPublisher, installSite, installCampaign, installAdgroup, installAd, installKeyword);
    }

    /// <summary>
    /// Each argument is checked on its own, so any mix of supplied and omitted fields is accepted.
    /// Null strings are skipped, but an empty string is not null and is still added.
    /// </summary>
    private void CreateNewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword)
    {
        Hashtable table = new Hashtable();

        // Gender is stored as a char, 'M' or 'F', while every other value is stored as a string.
        if(gender == Gender.Male)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M' );
        else if(gender == Gender.Female)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F' );

        // A birth year of 0 is treated like a missing one and omitted.
        if(birth_year.HasValue && birth_year.Value != 0)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());

        // Unlike birth year, a friend count of 0 is kept and sent as "0".
        if(friend_count.HasValue)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());

        if(ios_id != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);

        if(android_id != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);

        if(platform != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);

        if(device != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);

        if(os != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);

        if(osVersion != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);

        if(sdk != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);

        if(installPublisher != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);

        if(installSite != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);

        if(installCampaign != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);

        if(installAdgroup != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);

        if(installAd != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);

        if(installKeyword != null)
            table.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);


        // Example: NewUser(Gender.Unknown, 0, null) adds nothing, so it ends here with a warning
        // and no queue entry.
        if(table.Count == 0)
        {
            GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
            return;
        }

        GA_Queue.AddItem(table, GA_Submit.CategoryType.GA_User, false);
    }
}

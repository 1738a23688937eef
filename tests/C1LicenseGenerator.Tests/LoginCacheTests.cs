/*
 * Checks the login check against a UID stored in the real current-user registry, so these tests
 * share state with anything else using that value. The constructor records any UID already there,
 * and Dispose restores it or removes the one a test created. Uid builds an encrypted UID document
 * from fixed customer fields. It can also decrypt that document, swap the quoted "USSG" service
 * name for another one, and encrypt it again, which gives a document for a different service.
 */
using System;
using System.Collections.Generic;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The login cache: a UID document encrypted into the user's registry and read back by the login
/// check. Each test puts back the UID that was there before it.
/// </summary>
public class LoginCacheTests : IDisposable
{
    readonly string _savedUid;
    readonly bool _hadUid;

    public LoginCacheTests()
    {
        _hadUid = RegistryOps.IsUIDPresent(out _savedUid);
    }

    public void Dispose()
    {
        // A UID that existed before is written back; otherwise any UID a test added is removed.
        if (_hadUid)
            RegistryOps.CreateUID(_savedUid);
        else if (RegistryOps.IsUIDPresent(out _))
            RegistryOps.RemoveUID();
    }

    static string Uid(DateTime lastUpdate, string service = null)
    {
        var keys = new List<XmlContainer>
        {
            new XmlContainer { Name = "CustomerID", Val = "4711" },
            new XmlContainer { Name = "LastUpdateDate", Val = lastUpdate.ToString() },
            new XmlContainer { Name = "CustomerFName", Val = "Ada" },
            new XmlContainer { Name = "CustomerLName", Val = "Lovelace" },
            new XmlContainer { Name = "CustomerCName", Val = "Engines Ltd" },
        };
        string uid = XmlOps.CreateUIDDoc(keys);
        // This only takes effect if the decrypted document contains the exact text "USSG" in
        // quotes; otherwise Replace does nothing and the service name stays the same.
        return service == null ? uid : CryptOps.Encrypt(CryptOps.Decrypt(uid).Replace("\"USSG\"", "\"" + service + "\""));
    }

    [Fact]
    public void FreshUidSparesTheLogin()
    {
        // A 29-day-old date is accepted, while the stale case uses 31 days, so the cutoff lies
        // between these two ages.
        RegistryOps.CreateUID(Uid(DateTime.Now.AddDays(-29)));

        int id;
        string first, last, company;
        Assert.False(LoginOps.IsLoginRequired(out id, out first, out last, out company));
        // The customer ID is stored as the text "4711" and must come back as the integer 4711.
        Assert.Equal(new object[] { 4711, "Ada", "Lovelace", "Engines Ltd" }, new object[] { id, first, last, company });
        Assert.Equal(4711, Misc.GetCustomerID());
    }

    [Theory]
    [InlineData("stale")]
    [InlineData("other service")]
    [InlineData("not encrypted")]
    [InlineData("none")]
    public void MissingStaleOrForeignUidAsksForLogin(string kind)
    {
        if (kind == "stale")
            RegistryOps.CreateUID(Uid(DateTime.Now.AddDays(-31)));
        else if (kind == "other service")
            RegistryOps.CreateUID(Uid(DateTime.Now, "OTHER"));
        else if (kind == "not encrypted")
            RegistryOps.CreateUID("<UID TargetService=\"USSG\" />");
        else if (RegistryOps.IsUIDPresent(out _))
            RegistryOps.RemoveUID();

        int id;
        string first, last, company;
        Assert.True(LoginOps.IsLoginRequired(out id, out first, out last, out company));
        // Whenever a login is required, the customer ID is reported as 0.
        Assert.Equal(0, id);
        Assert.Equal(0, Misc.GetCustomerID());
    }
}

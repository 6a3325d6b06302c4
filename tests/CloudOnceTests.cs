/*
 * Checks that CloudOnce prefs keep their values by key across new instances, and across
 * PlayerPrefs.Save followed by PlayerLoop.Start. It also checks how currency values split into
 * additions and subtractions. Each test starts with Game.New, so no test sees values left by
 * another.
 */
using System;
using CloudOnce.CloudPrefs;
using CloudOnce.Internal;
using UnityEngine;
using Xunit;

public class CloudOnceTests
{
    [Fact]
    public void BoolAndDateTimeKeepWhatWasSetForLaterInstancesAndRuns()
    {
        Game.New();
        var date = new DateTime(2026, 1, 2, 3, 4, 5);
        Assert.True(new CloudBool("sound", PersistenceType.Local, true).Value);
        Assert.Equal(date, new CloudDateTime("seen", PersistenceType.Local, date).Value);
        // The setter runs on a new instance with the same key, and the next read goes through yet
        // another instance, so the stored value is shared by key rather than held per object.
        new CloudBool("sound", PersistenceType.Local, true).Value = false;
        new CloudDateTime("seen", PersistenceType.Local, date).Value = date.AddDays(1);
        Assert.False(new CloudBool("sound", PersistenceType.Local, true).Value);
        PlayerPrefs.Save();
        PlayerLoop.Start();
        Assert.False(new CloudBool("sound", PersistenceType.Local, true).Value);
        Assert.Equal(date.AddDays(1), new CloudDateTime("seen", PersistenceType.Local, date).Value);
    }

    [Fact]
    public void CurrencyIsTheDefaultPlusAdditionsLessSubtractionsAndStaysAboveZero()
    {
        Game.New();
        var coins = new CloudCurrencyInt("coins", 10);
        coins.Value = 25;
        coins.Value = 5;
        // Worked numbers: the default is 10, setting 25 adds 15, setting 5 subtracts 20, and 10 +
        // 15 - 20 = 5.
        Assert.Equal((15, 20, 5), (coins.Additions, coins.Subtractions, coins.Value));
        coins.Value = -3;
        Assert.Equal(0, coins.Value);
        new CloudCurrencyFloat("gems").Value = 2.7f;
        new CloudCurrencyFloat("debt", 0, true).Value = -2.7f;
        PlayerPrefs.Save();
        PlayerLoop.Start();
        // The earlier -3 was held at 0, so it shows up here as 5 more subtractions, 25 in all, not
        // 8.
        Assert.Equal(25, new CloudCurrencyInt("coins", 10).Subtractions);
        Assert.Equal(2.7f, new CloudCurrencyFloat("gems").Value);
        // Reading the float key "gems" as an int gives 2 from 2.7, and the key made with true as
        // its third argument keeps -2.7 as -2 instead of holding it at 0.
        Assert.Equal(2, new CloudCurrencyInt("gems").Value);
        Assert.Equal(-2, new CloudCurrencyInt("debt", 0, true).Value);
    }
}

/*
 * Checks both ways the Java wrapper is built: from a raw pointer, which is kept as RawObject, or
 * from a GoogleApiClient, which records the Java class path and stores the client as its only
 * argument.
 */
using System;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;
using Xunit;

public class JavaWrapperTests
{
    [Fact]
    public void J20_WrapperWrapsAPointerOrCreatesTheJavaObjectWithTheClient()
    {
        Assert.Equal(new IntPtr(42), new Games_BaseGamesApiMethodImpl<Result>(new IntPtr(42)).RawObject);
        GoogleApiClient client = new GoogleApiClient();
        Games_BaseGamesApiMethodImpl<Result> created = new Games_BaseGamesApiMethodImpl<Result>(client);
        Assert.Equal("com/google/android/gms/games/Games$BaseGamesApiMethodImpl", created.className);
        Assert.Same(client, Assert.Single(created.arguments));
    }
}

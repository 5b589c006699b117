/*
 * Wraps a Java object through JavaObjWrapper, either adopting an existing native pointer or
 * creating a new instance of the Java class in CLASS_NAME with a GoogleApiClient argument.
 */
namespace Com.Google.Android.Gms.Games {

public class Games_BaseGamesApiMethodImpl<R> : global::Google.Developers.JavaObjWrapper
	where R : Com.Google.Android.Gms.Common.Api.Result {

  private const string CLASS_NAME = @"com/google/android/gms/games/Games$BaseGamesApiMethodImpl";

  public Games_BaseGamesApiMethodImpl(System.IntPtr ptr) : base(ptr) {
  }

  public Games_BaseGamesApiMethodImpl(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1)
    : base() {
    this.CreateInstance(CLASS_NAME, new object[]{arg_GoogleApiClient_1});
  }
}
}

// Stand-in for Android's Java bridge (Google.Developers.JavaObjWrapper and the Play Services types
// that the generated wrapper names): there is no Java VM, so CreateInstance records the class and
// the arguments as its object. Also the empty namespace of a text-typing asset that SkateBoard.cs
// imports and never uses (RedBlueGames.Tools.TextTyper).
using System;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        public IntPtr RawObject { get; }
        public string className;
        public object[] arguments;

        public JavaObjWrapper() { }
        public JavaObjWrapper(IntPtr rawObject) { RawObject = rawObject; }

        public void CreateInstance(string className, params object[] args)
        {
            this.className = className;
            arguments = args;
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Result { }
    public class GoogleApiClient { }
}

namespace RedBlueGames.Tools.TextTyper
{
    class Empty { }
}

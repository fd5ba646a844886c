using System;
using Android.App;
using Android.Runtime;

namespace RhymeApp
{
    /// <summary>
    /// Holds the model that every screen of the app shares.
    /// </summary>
    [Application]
    public class RhymeApplication : Application
    {
        public Model model;

        public RhymeApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            model = new Model();
        }
    }
}

// Stands in for Android starting the app: creates the launcher activity, runs its life cycle and shows each page that appears.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace pelledor.Stubs.AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            var launcher = Assembly.Load("pelledor.mobile.Droid").GetTypes()
                .Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

            FormsAppCompatActivity.PageAppeared += (sender, page) => Console.WriteLine($"page {page.GetType().Name} \"{page.Title}\"");

            var activity = (Activity)Activator.CreateInstance(launcher);
            var instrumentation = new Instrumentation();
            instrumentation.CallActivityOnCreate(activity, null);
            instrumentation.CallActivityOnStart(activity);
            instrumentation.CallActivityOnResume(activity);

            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
            }
        }
    }
}

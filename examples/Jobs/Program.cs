// Plays the Java side, through the host stand-in, for each job of the library, and prints what arrives.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Browser.CustomTabs;

// Drives each binding in both directions and prints what arrives. Steps 1 and 3 call methods on
// the Java peers of C# objects with JavaVM.Call, and JavaVM finds and runs the matching C#
// override. Steps 2 and 4 wrap Java objects made by JavaVM.NewObject and call them from C#, so the
// java action prints what reaches the Java side. extras, name and client are made once and reused,
// so the same handles appear on both sides, printed by Describe as class@number.
Action<string, object?[]> java = (id, args) => Console.WriteLine ($"  Java got {id} ({string.Join (", ", args.Select (Describe))})");
// As the first Java object of the run, the Bundle gets handle 1 and prints as android.os.Bundle@1.
var extras = new Bundle ();
var name = new ComponentName ("com.example.browser", "com.example.browser.CustomTabsService");
// Made with no supertypes and no managed peer, so C# can only reach it through a new wrapper, as
// in step 4.
var client = JavaVM.NewObject ("androidx/browser/customtabs/CustomTabsClient", [], java);

Console.WriteLine ($"1. The Java side sends engagement signals to a C# callback (extras: {Describe (extras.Handle)}):");
var callback = new Callback ();
JavaVM.Call (callback.Handle, "onGreatestScrollPercentageIncreased.(ILandroid/os/Bundle;)V", 42, extras.Handle);
// A zero handle becomes a null Bundle, so OnSessionEnded gets null and Describe prints "null".
JavaVM.Call (callback.Handle, "onSessionEnded.(ZLandroid/os/Bundle;)V", true, IntPtr.Zero);
JavaVM.Call (callback.Handle, "onVerticalScrollEvent.(ZLandroid/os/Bundle;)V", true, extras.Handle);
Console.WriteLine ("  (onVerticalScrollEvent: Callback does not implement it, so Java's default ran)");

Console.WriteLine ("2. C# calls a Java-side callback:");
// The handle has no managed peer, so GetObject builds the wrapper type that the interface's
// Register connector names, and calls on that wrapper reach the java action.
var javaCallback = Java.Lang.Object.GetObject<IEngagementSignalsCallback> (JavaVM.NewObject ("com/example/Callback", ["androidx/browser/customtabs/EngagementSignalsCallback"], java), JniHandleOwnership.DoNotTransfer)!;
Console.WriteLine ($"  wrapped in {javaCallback.GetType ().Name}");
javaCallback.OnGreatestScrollPercentageIncreased (42, extras);
javaCallback.OnSessionEnded (false, null);
javaCallback.OnVerticalScrollEvent (true, extras);
try {
	// x/y/Z lists no supertypes, so the wrapper's constructor throws InvalidCastException, and
	// GetObject lets it through unwrapped.
	Java.Lang.Object.GetObject<IEngagementSignalsCallback> (JavaVM.NewObject ("x/y/Z", [], java), JniHandleOwnership.DoNotTransfer);
} catch (InvalidCastException e) {
	Console.WriteLine ($"  refused: {e.Message}");
}

Console.WriteLine ($"3. The Java side sends connection events to a C# connection (name: {Describe (name.Handle)}, client: {Describe (client)}):");
var connection = new Connection ();
JavaVM.Call (connection.Handle, "onCustomTabsServiceConnected.(Landroid/content/ComponentName;Landroidx/browser/customtabs/CustomTabsClient;)V", name.Handle, client);
JavaVM.Call (connection.Handle, "onServiceDisconnected.(Landroid/content/ComponentName;)V", name.Handle);

Console.WriteLine ("4. C# calls a Java-side connection:");
// For an abstract class, GetObject builds the type whose name is the class's full name followed by
// Invoker.
var javaConnection = Java.Lang.Object.GetObject<CustomTabsServiceConnection> (JavaVM.NewObject ("com/example/Connection", ["androidx/browser/customtabs/CustomTabsServiceConnection"], java), JniHandleOwnership.DoNotTransfer)!;
Console.WriteLine ($"  wrapped in {javaConnection.GetType ().Name}");
javaConnection.OnCustomTabsServiceConnected (name, Java.Lang.Object.GetObject<CustomTabsClient> (client, JniHandleOwnership.DoNotTransfer));
javaConnection.OnServiceDisconnected (name);

partial class Program {
	// A handle shows as its Java class and number, so that the same object can be seen on both sides.
	public static string Describe (object? value) => value == null || value.Equals (IntPtr.Zero) ? "null" : value is IntPtr handle ? $"{JNIEnv.GetClassNameFromInstance (handle)}@{handle}" : $"{value}";
}

class Callback : Java.Lang.Object, IEngagementSignalsCallback {
	public void OnGreatestScrollPercentageIncreased (int scrollPercentage, Bundle? extras) =>
		Console.WriteLine ($"  C# got OnGreatestScrollPercentageIncreased ({scrollPercentage}, {Program.Describe (extras?.Handle)})");

	public void OnSessionEnded (bool didUserInteract, Bundle? extras) =>
		Console.WriteLine ($"  C# got OnSessionEnded ({didUserInteract}, {Program.Describe (extras?.Handle)})");

	// OnVerticalScrollEvent is not implemented: Java's default runs, and nothing is printed.
}

class Connection : CustomTabsServiceConnection {
	public override void OnCustomTabsServiceConnected (ComponentName? name, CustomTabsClient? client) =>
		Console.WriteLine ($"  C# got OnCustomTabsServiceConnected ({name}: {Program.Describe (name?.Handle)}, {client?.GetType ().Name}: {Program.Describe (client?.Handle)})");

	public override void OnServiceDisconnected (ComponentName? name) =>
		Console.WriteLine ($"  C# got OnServiceDisconnected ({name}: {Program.Describe (name?.Handle)})");
}

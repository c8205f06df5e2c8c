// Stand-in for the Android host: the few members of Android's .NET runtime assembly (Mono.Android)
// that the binding calls, over a small table of Java objects that plays the Java VM. JavaVM is the
// Java side's public face: it makes Java objects whose methods run in C#, and calls methods on any handle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Android.Runtime {
	public enum JniHandleOwnership {
		DoNotTransfer = 0,
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) => Name = name;
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; }
		public string? Signature { get; }
		public string? Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface = false) : base (jniPeerTypeName, managedPeerType) {}
	}

	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv {
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => JavaVM.Get (obj).Types.Contains (JavaVM.Get (clazz).Name);
		public static string GetClassNameFromInstance (IntPtr obj) => JavaVM.Get (obj).Name.Replace ('/', '.');
		public static IntPtr GetObjectClass (IntPtr obj) => JavaVM.FindClass (JavaVM.Get (obj).Name);
		// Handles here stay valid for the whole run, so global and local references are the handle itself;
		// the VM counts the global ones that are not deleted yet.
		public static IntPtr NewGlobalRef (IntPtr obj)
		{
			JavaVM.GlobalReferences++;
			return obj;
		}

		public static void DeleteGlobalRef (IntPtr obj) => JavaVM.GlobalReferences--;
		public static void DeleteLocalRef (IntPtr obj) {}
	}

	public static class JavaVM {
		internal sealed record Entry (string Name, string[] Types, Action<string, object?[]>? Code, Java.Lang.Object? Peer);

		static readonly Dictionary<IntPtr, Entry> objects = new ();
		static readonly Dictionary<string, IntPtr> classes = new ();

		/// <summary>The global references that are made and not deleted yet: a VM's table, which can overflow.</summary>
		public static int GlobalReferences { get; internal set; }

		static IntPtr Add (Entry entry)
		{
			var handle = (IntPtr) (objects.Count + 1);
			objects.Add (handle, entry);
			return handle;
		}

		internal static Entry Get (IntPtr handle) => objects [handle];

		internal static IntPtr FindClass (string name)
		{
			if (!classes.TryGetValue (name, out var handle))
				classes.Add (name, handle = Add (new Entry (name, [], null, null)));
			return handle;
		}

		// The Java types of a managed object's peer: those that its bound base types and interfaces register.
		internal static IntPtr NewPeer (Java.Lang.Object peer)
		{
			var types = new List<string> ();
			for (var type = peer.GetType (); type != null; type = type.BaseType)
				if (type.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute register)
					types.Add (register.Name);
			types.AddRange (peer.GetType ().GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> (false)?.Name).OfType<string> ());
			return Add (new Entry (types [0], types.ToArray (), null, peer));
		}

		/// <summary>Makes a Java object of class <paramref name="className"/> (a/b/C) whose methods run
		/// <paramref name="code"/> with "name.signature" and the decoded arguments.</summary>
		public static IntPtr NewObject (string className, string[] supertypes, Action<string, object?[]> code) =>
			Add (new Entry (className, supertypes.Prepend (className).ToArray (), code, null));

		/// <summary>Calls the method "name.signature" on a Java object: int, bool, and IntPtr handles for objects.</summary>
		public static void Call (IntPtr handle, string id, params object?[] args)
		{
			var entry = Get (handle);
			if (entry.Code != null)
				entry.Code (id, args);
			else if (entry.Peer != null && FindHandler (entry.Peer.GetType (), id) is Delegate handler)
				handler.Method.Invoke (handler.Target, BindingFlags.DoNotWrapExceptions, null, [IntPtr.Zero, handle, .. args], null);
		}

		// The connector of the bound method that the type overrides or implements; elsewhere Java's own default runs.
		static Delegate? FindHandler (Type type, string id)
		{
			var overridden = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where (m => m.DeclaringType != m.GetBaseDefinition ().DeclaringType).Select (m => m.GetBaseDefinition ());
			var implemented = type.GetInterfaces ().Select (type.GetInterfaceMap)
				.SelectMany (map => map.InterfaceMethods.Where ((m, i) => map.TargetMethods [i].DeclaringType != m.DeclaringType));
			foreach (var method in overridden.Concat (implemented)) {
				var register = method.GetCustomAttribute<RegisterAttribute> (false);
				if (register?.Connector == null || register.Name + "." + register.Signature != id)
					continue;
				var connector = register.Connector.Split (':');
				var owner = connector.Length > 1 ? Type.GetType (connector [1], true)! : method.DeclaringType!;
				return (Delegate) owner.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!.Invoke (null, null)!;
			}
			return null;
		}
	}
}

namespace Java.Interop {
	public interface IJavaPeerable {}

	public readonly record struct JniObjectReference (IntPtr Handle);

	public readonly record struct JniType (JniObjectReference PeerReference);

	public readonly struct JniArgumentValue {
		internal readonly long Value;
		public JniArgumentValue (int value) => Value = value;
		public JniArgumentValue (bool value) => Value = value ? 1 : 0;
		public JniArgumentValue (IntPtr value) => Value = value;
	}

	public class JniPeerMembers {
		readonly string jniPeerTypeName;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			this.jniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
		}

		public JniType JniPeerType => new (new (JavaVM.FindClass (jniPeerTypeName)));
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; } = new ();

		public sealed class JniInstanceMethods {
			// Decodes the arguments by the signature in "name.signature" and calls the Java object.
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var signature = encodedMember.Substring (encodedMember.IndexOf ('(') + 1);
				var args = new List<object?> ();
				for (int i = 0; signature [i] != ')'; i++) {
					long value = parameters [args.Count].Value;
					args.Add (signature [i] switch { 'I' => (int) value, 'Z' => value != 0, 'L' => (IntPtr) value, _ => throw new NotSupportedException (encodedMember) });
					if (signature [i] == 'L')
						i = signature.IndexOf (';', i);
				}
				JavaVM.Call (((IJavaObject) self).Handle, encodedMember, args.ToArray ());
			}

			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				InvokeVirtualVoidMethod (encodedMember, self, parameters);
		}
	}
}

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		// A new managed object gets its Java peer.
		public Object () => Handle = JavaVM.NewPeer (this);

		// Wraps an existing Java object.
		public Object (IntPtr handle, JniHandleOwnership transfer) => Handle = handle;

		public IntPtr Handle { get; }
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

		// The table keeps every Java object for the run; a subclass releases the references that it holds.
		public void Dispose () => Dispose (true);

		protected virtual void Dispose (bool disposing) {}

		public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			GetObject<T> (handle, transfer);

		// The managed peer where it is a T, else a new wrapper: an interface's invoker, an abstract class's <FullName>Invoker, or T.
		public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			if (JavaVM.Get (handle).Peer is T peer)
				return peer;
			var type = typeof (T);
			if (type.IsInterface)
				type = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> (false)!.Connector!, true)!;
			else if (type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker", true)!;
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions, null, [handle, transfer], null)!;
		}
	}
}

namespace Android.OS {
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object {
		public Bundle () {}
		public Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Android.Content {
	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object {
		readonly string? name;

		public ComponentName (string pkg, string cls) => name = pkg + "/" + cls;
		public ComponentName (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override string ToString () => name ?? base.ToString ()!;
	}
}

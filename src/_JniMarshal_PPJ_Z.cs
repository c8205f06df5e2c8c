/*
 * Native callback signature: JNI environment, receiver and a long; returns a bool.
 */
using System;

#pragma warning disable SA1402  // File may only contain a single type
#pragma warning disable SA1649  // File name should match first type name

internal delegate bool _JniMarshal_PPJ_Z (IntPtr jnienv, IntPtr native__this, long p0);

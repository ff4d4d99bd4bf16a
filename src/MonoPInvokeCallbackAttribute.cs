/*
 * Attribute taking a type argument; its constructor ignores it and stores nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute (Type type) {
	}
}

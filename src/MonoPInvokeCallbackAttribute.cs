/*
 * An attribute that takes a delegate type but stores nothing and has no behavior.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {

	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

/*
 * Attribute that takes a type argument and then discards it.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
    public MonoPInvokeCallbackAttribute(Type type) {
    }
}

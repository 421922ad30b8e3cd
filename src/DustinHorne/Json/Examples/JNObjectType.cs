/*
 * Two-value enum that distinguishes a base class from a subclass in examples.
 */
namespace DustinHorne.Json.Examples {
    public enum JNObjectType { BaseClass, SubClass }
}

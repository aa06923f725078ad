// Replacement of StrangeIoC's [Inject] attribute (global namespace): marks a public settable property for injection by type.
using System;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
}

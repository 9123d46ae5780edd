using System;

/// <summary>
/// Marks a view model class as one that is set up automatically; it carries no data.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class VmAutoInitAttribute : Attribute
{
}

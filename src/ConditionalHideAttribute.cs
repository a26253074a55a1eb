using System;
using UnityEngine;

/// <summary>
/// An inspector attribute: the editor shows the field only when the named enum field holds the
/// given index. Nothing reads it at run time.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ConditionalHideAttribute : PropertyAttribute
{
    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector, int enumIndex)
    {
    }
}

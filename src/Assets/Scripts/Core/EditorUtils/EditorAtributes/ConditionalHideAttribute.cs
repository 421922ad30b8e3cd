using System;
using UnityEngine;

namespace Assets.Scripts.Core.EditorUtils.EditorAtributes
{
    /// <summary>
    /// Shows the field in the inspector only while the named bool field is true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ConditionalHideAttribute : PropertyAttribute
    {
        public string ConditionalSourceField;
        public bool HideInInspector;

        public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector)
        {
            ConditionalSourceField = conditionalSourceField;
            HideInInspector = hideInInspector;
        }
    }
}

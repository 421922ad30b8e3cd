using System;

namespace Assets.Scripts.Core.EditorUtils.EditorAtributes
{
    /// <summary>
    /// Puts a button that calls the method into the inspector of an IInspectable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ShowAsButtonAttribute : Attribute
    {
        public string Description;
        public string ButtonText;

        public ShowAsButtonAttribute(string description, string buttonText)
        {
            Description = description;
            ButtonText = buttonText;
        }
    }
}

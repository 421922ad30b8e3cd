namespace Assets.Scripts.Core.EditorUtils.EditorAtributes
{
    /// <summary>
    /// A component whose ShowAsButton methods the inspector offers as buttons.
    /// </summary>
    public interface IInspectable
    {
    }
}

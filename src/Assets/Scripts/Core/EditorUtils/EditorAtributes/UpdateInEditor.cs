using UnityEngine;

namespace Assets.Scripts.Core.EditorUtils.EditorAtributes
{
    /// <summary>
    /// A component whose Update2 runs every frame, in the editor as in play, on a clock that
    /// does not stop with the time scale.
    /// </summary>
    public class UpdateInEditor : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        protected virtual void Update2()
        {
        }

        private void Update()
        {
            Update2();
        }

        protected float GetTime()
        {
            return Time.realtimeSinceStartup;
        }
    }
}

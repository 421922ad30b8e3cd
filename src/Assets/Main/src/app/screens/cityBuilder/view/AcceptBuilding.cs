using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.cityBuilder.view
{
    /// <summary>
    /// The accept and cancel buttons shown while a bought building is previewed.
    /// </summary>
    public class AcceptBuilding : MonoBehaviour
    {
        public Button _AcceptNewBuilding;
        public Button _CancelNewBuilding;
    }
}

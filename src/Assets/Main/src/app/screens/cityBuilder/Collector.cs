/*
 * MonoBehaviour whose SetButtons method has an empty body, so calling it has no effect.
 */
using UnityEngine;
using Assets.Main.src.app.screens.cityBuilder.def;
using Assets.Main.src.app.screens.startScreen;
using Assets.Main.src.app.model;

namespace Assets.Main.src.app.screens.cityBuilder
{
    public class Collector : MonoBehaviour 
    {
        public void SetButtons()
        {

        }
    }
}

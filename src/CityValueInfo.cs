/*
 * Rewrites the label every frame, for example as "City Value: $1,500,000".
 */
using Assets.Main.src.app.screens.cityBuilder.def;
using UnityEngine.UI;

public class CityValueInfo : UnityEngine.MonoBehaviour
{
    
    public Text _Tittle;

	void Start () {
	}
	
	void Update () {
        _Tittle.text = string.Format("City Value: ${0:#,##0}", CityHelper.GetCityStats()._CityValue);
	}
}

/*
 * Parallax layer that also references a building's left and right dimension objects.
 */
using UnityEngine;

public class LayerBuilding : Assets.Main.src.app.screens.cityBuilder.view.LayerParallax {
	
	public GameObject _DimensionLeft;
	public GameObject _DimensionRight;
	
}

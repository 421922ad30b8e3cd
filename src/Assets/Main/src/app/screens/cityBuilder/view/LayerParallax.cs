/*
 * Holds per-layer parallax settings. In the editor, it applies the default scale and Z ordering to
 * the layer's transform.
 */
using Assets.Main.src.app.model;
using Assets.Main.src.app.screens.cityBuilder.def;

using UnityEngine;

namespace Assets.Main.src.app.screens.cityBuilder.view {
	public class LayerParallax : MonoBehaviour {
		public float _ShiftY = 0f;
		public float _OffsetScale;
		public float _MoveScale = 0f;

		public float _OffsetYPlus = 0f;
		public float _OffsetYMinus = 0f;

		public float _OffsetGlobalScale;

		public float _OffsetGlobalScaleMinShiftY = 0f;
		public float _OffsetGlobalScaleMaxShiftY = 0f;

		public bool _Lerp = true;

		public float _OrderingZ = 0f;  // Z os
		public float _ScaleDefault = 1f;

		
		/// <summary>
		/// Unity calls this in the editor when inspector values change. It keeps the local x and y
		/// position, sets uniform x and y scale, and keeps z scale at 1.
		/// </summary>
		private void OnValidate( ) {
			this.transform.localScale    = new Vector3(_ScaleDefault, _ScaleDefault, 1f);
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, _OrderingZ);
		}
		
	}
}

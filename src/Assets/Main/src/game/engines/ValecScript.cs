/*
 * Runs one scrolling reel column built from pooled items. Init lays out the strip and an optional
 * hidden row of static items. Rotate lets Update scroll the strip, and LimitPositions wraps items
 * that leave one end to the other, giving each a new type from GetNextType. Stop switches
 * GetNextType to the types from SetLastItems; after the last of these the items snap into slots
 * and scrolling ends, and PinItemToStatic can then copy a landed item onto its static twin.
 */
using Assets.External_Assets.Utils.pool.gameObject;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Main.src.game.engines {
    public class ValecScript : MonoBehaviour {
        public float _speed = 1;
        public List<IValecItemScript> _valecItems = new List<IValecItemScript>();
        public List<IValecItemScript> _staticItems = new List<IValecItemScript>();
        public List<int> _rotateItemsTypes;
        public List<int> _lastItemsTypes;
        public GameObject StaticItemsHolder;


        string _prefabId = string.Empty;
        private int _itemHeight;
        private int _valecHeight;
        int _currentRotateTypeIndex = 0;
        int _currentLastItemTypeIndex = 0;


        public void Init(string prefabId, int itemHeight, int valecHeight,bool createStaticItems = false) {
            _prefabId = prefabId;
            _itemHeight = itemHeight;
            _valecHeight = valecHeight;
            Clear();
            // The two extra items sit one row below and one row above the visible rows; item
            // height 100 with 3 rows puts items at -100, 0, 100, 200 and 300.
            for (int i = 0; i < valecHeight + 2; i++) {
                IValecItemScript itemScript = ObjectFactoryGO._getNewObject(_prefabId).gameObject.GetComponent<IValecItemScript>();
                itemScript.Item.transform.SetParent(this.gameObject.transform,false);
                itemScript.Item.transform.localPosition = new Vector3(0, i * _itemHeight - _itemHeight,0);
                itemScript.Item.transform.localScale = new Vector3(1,1,1);
                itemScript.SetType(GetNextType());
                itemScript.SetIsStatic(false);
                _valecItems.Add(itemScript);
            }

            if (createStaticItems) {
                // Static items cover only the visible rows, from 0 up to (rows-1) times the item
                // height, and start hidden with type 0.
                for (int i = 0; i < valecHeight; i++) {
                    IValecItemScript itemScript = ObjectFactoryGO._getNewObject(_prefabId).gameObject.GetComponent<IValecItemScript>();
                    itemScript.Item.transform.SetParent(StaticItemsHolder.transform, false);
                    itemScript.Item.transform.localPosition = new Vector3(0, i * _itemHeight,0);
                    itemScript.Item.transform.localScale = new Vector3(1, 1, 1);
                    itemScript.SetType(0);
                    itemScript.SetIsStatic(true);
                    itemScript.Item.SetActive(false);
                    _staticItems.Add(itemScript);
                }
            }



        }

        bool _canRotate = false;
        bool _canFinishRotation = false;


        private int GetNextType() {
            int type = 0;
            // While finishing, types come from _lastItemsTypes in order. After the last one the
            // items are sorted by height and each eases into slot i at (i-1) times the item
            // height, and clearing the flag stops Update.
            if (_canFinishRotation) {
                type = _lastItemsTypes[_currentLastItemTypeIndex];
                _currentLastItemTypeIndex++;
                if (_currentLastItemTypeIndex >= _lastItemsTypes.Count) {
                    _currentLastItemTypeIndex = 0;
                    _valecItems.Sort((x, y) => x.Item.transform.localPosition.y.CompareTo(y.Item.transform.localPosition.y));
                    _canFinishRotation = false;
                    for (int i = 0; i < _valecItems.Count; i++) {
                        _valecItems[i].Item.transform.DOLocalMoveY(i * _itemHeight - _itemHeight, 0.3f).SetEase(Ease.OutBack,5);
                    }

                }
            }
            else {
                // Otherwise types cycle through _rotateItemsTypes, which must not be empty.
                type = _rotateItemsTypes[_currentRotateTypeIndex];
                _currentRotateTypeIndex++;
                if (_currentRotateTypeIndex >= _rotateItemsTypes.Count) {
                    _currentRotateTypeIndex = 0;
                }
            }
            return type;
        }

        public void Clear() {
            // Walks backwards so removing an entry does not shift the entries still to be visited;
            // each item returns to its pool.
            for (int i = _valecItems.Count - 1; i >= 0; i--) {
                _valecItems[i].Item.GetComponent<PoolableItemGO>()._destroy();
                _valecItems.Remove(_valecItems[i]);
            }

            for (int i = _staticItems.Count - 1; i >= 0; i--) {
                _staticItems[i].Item.GetComponent<PoolableItemGO>()._destroy();
                _staticItems.Remove(_staticItems[i]);
            }
        }

        public void SetLastItems (List<int> lastItemsTypes) {
            // ToList keeps a private copy, and one more type from GetNextType is appended, so the
            // list ends one entry longer than the one given.
            _lastItemsTypes = lastItemsTypes.ToList();
            _lastItemsTypes.Add(GetNextType());
        }

        public void Rotate(int speed = 15) {
            // Ignored while scrolling or finishing; speed is in item heights per second.
            if (_canRotate || _canFinishRotation) {
                return;
            }
            _speed = speed;
            _canRotate = true;
        }

        public void Stop() {
            // The finishing state keeps Update scrolling until GetNextType has used up the
            // last-item types.
            if (_canFinishRotation) {
                return;
            }
            _canRotate = false;
            _canFinishRotation = true;
        }

        void LimitPositions() {
            // Positive speed moves items down, and an item below -itemHeight jumps up by the strip
            // length, (rows+2) times the item height; with height 100 and 3 rows, -105 becomes
            // 395.
            if (_speed > 0) {
                for (int i = 0; i < _valecItems.Count; i++) {
                    if (_valecItems[i].Item.transform.localPosition.y < -_itemHeight) {
                        _valecItems[i].Item.transform.localPosition += new Vector3(0, (_valecHeight + 2) * _itemHeight, 0);
                        _valecItems[i].SetType(GetNextType());
                    }
                }
            }
            else if (_speed < 0) {
                // Negative speed mirrors this at the top: items above rows times the item height
                // jump down by the strip length.
                for (int i = 0; i < _valecItems.Count; i++) {
                    if (_valecItems[i].Item.transform.localPosition.y > _valecHeight * _itemHeight) {
                        _valecItems[i].Item.transform.localPosition -= new Vector3(0, (_valecHeight + 2) * _itemHeight, 0);
                        _valecItems[i].SetType(GetNextType());
                    }
                }
            }

        }

        public IValecItemScript PinItemToStatic(IValecItemScript valecItem) {
            // Relies on _valecItems being sorted by height, as done when rotation finishes. Items
            // 1 to rows map to static items 0 to rows-1, and index 0 or an item not in the list
            // returns null.
            if (_valecItems.IndexOf(valecItem) > 0) {
                IValecItemScript staticItem = _staticItems[ _valecItems.IndexOf(valecItem) - 1];
                staticItem.SetType(valecItem._type);
                staticItem.Item.SetActive(true);
                return staticItem;
            }
            return null;
        }

        public void ClearStaticItems() {
            foreach(var item in _staticItems) {
                item.Item.SetActive(false);
                item.SetType(0);
            }
        }


        private void Update() {
            if (_canRotate || _canFinishRotation) {
                // Height 100, speed 15 and a 0.016 s frame move items 24 units; the clamp limits a
                // slow frame to one item height, which matches the single wrap LimitPositions
                // applies per item.
                float dy = Time.smoothDeltaTime * _itemHeight * _speed;
                dy = Mathf.Clamp(dy, -_itemHeight, _itemHeight);
                for (int i = 0; i < _valecItems.Count; i++) {
                    _valecItems[i].Item.transform.localPosition -= new Vector3(0, dy, 0);
                }
                LimitPositions();
            }
        }


    }
}

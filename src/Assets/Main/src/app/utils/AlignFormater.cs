/*
 * Lays out a list of child RectTransforms as one horizontal row inside this object's rect, aligned
 * left, center or right, in edit mode as well as play mode. Init builds tables from each child to
 * its Text, DynamicTextFormater and MarginFormater, adding helper components that are missing.
 * RefreshPosition measures the row with GetTotalWidth, then Align walks a pointer along it. Awake,
 * OnEnable and the timed Update2 trigger refreshes. Init must run again after _Transforms,
 * _DynamicText or _MarginFormat change, because the layout reads the tables with the indexer and a
 * missing key throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Core.EditorUtils.EditorAtributes;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.utils
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(RectTransform))]
    public class AlignFormater : UpdateInEditor, IInspectable
    {
        /// <summary>
        /// Any value outside 0..2 leaves positions unchanged in RefreshPosition.
        /// </summary>
        [Header("0 - left ,1 - center,  2 - right)")]
        [Range(0, 2)]
        public int _Align = 1;    

        /// <summary>
        /// This list sets the row order: Align places active entries left to right in list order,
        /// and inactive entries are skipped and take no space.
        /// </summary>
        public List<RectTransform> _Transforms;
        /// <summary>
        /// Init fills this only when _DynamicText is set. It then holds a key for every listed
        /// transform, with a null value where the transform has no Text.
        /// </summary>
        public Dictionary<RectTransform, UnityEngine.UI.Text> m_TextTransform;
        public Dictionary<RectTransform, MarginFormater> m_MarginTransform = new Dictionary<RectTransform, MarginFormater>();
        public Dictionary<UnityEngine.UI.Text, DynamicTextFormater> m_TextDinamicTransform = new Dictionary<Text, DynamicTextFormater>();


        public bool _DynamicText;
        public bool _MarginFormat;
        /// <summary>
        /// _ShiftX is added to every x, so it moves the whole row without entering the width sums.
        /// </summary>
        public float _ShiftX;

        public bool _CenterAlign;

        /// <summary>
        /// Becomes every item's y only when _CenterAlign is set; otherwise each item keeps its y.
        /// </summary>
        [ConditionalHide("_CenterAlign", true)]
        public float _ShiftY;

        /// <summary>
        /// This gap is added after each active item, and the alignment math counts it active count
        /// minus one times.
        /// </summary>
        public float _Space;
        public bool _AutoRefresh = true;

        [ConditionalHide("_AutoRefresh", true)]
        public float _RefreshTime = 1;

        public bool _RefreshOnEnable;

        /// <summary>
        /// The time at which the next timed refresh is due. It starts at 0, so the first Update2
        /// refreshes.
        /// </summary>
        private float m_LastTime;
        /// <summary>
        /// This object's own RectTransform. Its sizeDelta.x is taken as the row width, which equals
        /// the rect's width only while its anchors don't stretch horizontally.
        /// </summary>
        private RectTransform m_ParentTransform;

        void Awake()
        {
            if (m_ParentTransform == null)
                m_ParentTransform = GetComponent<RectTransform>();
            // Unity runs Awake before OnEnable, so the tables exist before an OnEnable refresh
            // reads them.
            Init();
            RefreshPosition();
        }

        protected override void Update2()
        {
            // Throttled by _RefreshTime: with 1, a refresh runs at most once per unit of GetTime,
            // and with 0 it runs on every call.
            if (_AutoRefresh == true && m_LastTime <= GetTime())
            {
                m_LastTime = GetTime() + _RefreshTime;
                RefreshPosition();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (_RefreshOnEnable)
            {
                RefreshPosition();
            }
        }

        [ShowAsButton("Vyhlada vsetky RecTransformy ... viac v doc", "Run")]
        public void AutoSelect()
        {
            // The result includes this object and all its descendants, inactive ones too; the loop
            // below keeps only direct children.
            _Transforms = GetComponentsInChildren<RectTransform>(true).ToList();

            for (int i = _Transforms.Count - 1; i >= 0; i--)
            {
                RectTransform lTransform = _Transforms[i];
                if (lTransform.parent != m_ParentTransform)
                {
                    _Transforms.Remove(lTransform);
                }
            }

            // The starting order follows the current x positions. The anchors are then pinned to
            // the parent's top-left corner, so x in Align counts from the parent's left edge.
            _Transforms = _Transforms.OrderBy(x => x.anchoredPosition.x).ToList();
            _Transforms.ForEach(x => { x.anchorMin = new Vector2(0, 1); x.anchorMax = new Vector2(0, 1); });

            Init();
        }

        /// <summary>
        /// For children with dynamic text size and best fit turned on, copies the font size the
        /// text generator last chose under best fit into fontSize, before any width is measured.
        /// </summary>
        void FixUnityBugSetFontSizeFromBestFit()
        {
            for (int i = 0; i < _Transforms.Count; i++)
            {
                RectTransform lTransform = _Transforms[i];
                if (lTransform.gameObject.activeSelf && _DynamicText)
                {
                    Text lText = m_TextTransform.ContainsKey(lTransform) ? m_TextTransform[lTransform] : null;
                    if (lText != null)
                    {
                        if (lText != null && m_TextDinamicTransform[lText]._DynamicTextSize && lText.resizeTextForBestFit)
                        {
                            if (lText.fontSize != lText.cachedTextGenerator.fontSizeUsedForBestFit)
                            {
                                lText.fontSize = lText.cachedTextGenerator.fontSizeUsedForBestFit;
                            }
                        }
                    }
                }
            }
        }

        void Init()
        {
            // The tables are rebuilt from scratch, so entries for transforms no longer listed are
            // dropped.
            m_TextTransform = new Dictionary<RectTransform, Text>();
            m_TextDinamicTransform = new Dictionary<Text, DynamicTextFormater>();
            m_MarginTransform = new Dictionary<RectTransform, MarginFormater>();

            if (_Transforms == null) {
                return;
            }

            for (int i = 0; i < _Transforms.Count; i++)
            {
                if (_DynamicText)
                {
                    var lText = _Transforms[i].GetComponent<Text>();
                    m_TextTransform[_Transforms[i]] = lText;

                    if (lText != null && _Transforms[i].gameObject.GetComponent<DynamicTextFormater>() == null)
                    {
                        // AddComponent changes the child object itself, and in edit mode that
                        // changes the scene.
                        _Transforms[i].gameObject.AddComponent<DynamicTextFormater>();
                    }

                    if (lText != null )
                    {
                        m_TextDinamicTransform[lText] = _Transforms[i].gameObject.GetComponent<DynamicTextFormater>();
                    }
                }

                if (_MarginFormat)
                {
                    var lMargin = _Transforms[i].GetComponent<MarginFormater>();

                    if (lMargin == null)
                    {
                        lMargin = _Transforms[i].gameObject.AddComponent<MarginFormater>();
                    }

                    m_MarginTransform[_Transforms[i]] = lMargin;
                }
            }
        }

        public void RefreshPosition()
        {
            if (m_ParentTransform == null || _Transforms == null)
            {
                return;
            }

            FixUnityBugSetFontSizeFromBestFit();

            // The sum of the active items' widths and margins, without _Space.
            float totalWidth = GetTotalWidth();

            if (_Align == 0)
            {
                Align(0);
            }
            else if (_Align == 1)
            {
                // Centering example: parent width 300, active widths 80 and 100, _Space 20 give a
                // start of (300 − 180 − 20) / 2 = 50, so the row spans 50 to 250.
                float lPointerStart = (m_ParentTransform.sizeDelta.x - totalWidth -
                                       (_Space * (_Transforms.Count(x => x.gameObject.activeSelf) - 1))) /
                                      2f;

                Align(lPointerStart);
            }
            else if (_Align == 2)
            {
                float lWidhtAll = totalWidth + (_Space * (_Transforms.Count(x => x.gameObject.activeSelf) - 1));
                // This start puts the row's right end on the parent's right edge.
                float lPointerStart = m_ParentTransform.sizeDelta.x - lWidhtAll;

                Align(lPointerStart);
            }
        }

        void OnDestroy()
        {
            if (_Transforms == null) {
                return;
            }

            for (int i = 0; i < _Transforms.Count; i++)
            {
                RectTransform lTransform = _Transforms[i];
                // Removes the helpers from every listed child, including ones the child already
                // had before Init ran.
                Destroy(lTransform.gameObject.GetComponent<DynamicTextFormater>());
                Destroy(lTransform.gameObject.GetComponent<MarginFormater>());
            }
        }

        /// <summary>
        /// Sets each active item's pivot x to half its width past the pointer, plus its left
        /// margin, which puts its left edge on the pointer when the pivot is centered. The pointer
        /// then moves on by the width, both margins and _Space.
        /// </summary>
        void Align(float pointerStart)
        {
            for (int i = 0; i < _Transforms.Count; i++)
            {
                RectTransform lTransform = _Transforms[i];

                if (lTransform.gameObject.activeSelf)
                {
                    if (_DynamicText)
                    {
                        var lText = m_TextTransform[lTransform];

                        if (lText != null && m_TextDinamicTransform[lText]._DynamicTextSize)
                        {
                            TextAlignment lTextAlignment = GetTextAlignment(lText);

                            // The visible width is the text's preferred width, capped at the rect
                            // width. The pointer advances by this width, not the rect width, so
                            // the next item follows the text.
                            float lTextWidht = lText.preferredWidth;

                            if (lTextWidht >= lTransform.sizeDelta.x)
                                lTextWidht = lTransform.sizeDelta.x;

                            float lIgnoreMargin = 0;


                            if (_MarginFormat)
                            {
                                lIgnoreMargin = m_MarginTransform[lTransform]._Left;
                            }

                            if (lTextAlignment == TextAlignment.Left)
                            {
                                // Left-aligned text starts at the rect's left edge, so the rect is
                                // placed like a plain one.
                                float lBaseAnchor = lTransform.sizeDelta.x * 0.5f + lIgnoreMargin;
                                lTransform.anchoredPosition = new Vector3(pointerStart + lBaseAnchor + _ShiftX, _CenterAlign ? _ShiftY : lTransform.anchoredPosition.y, lTransform.localPosition.z);
                            }
                            else if (lTextAlignment == TextAlignment.Center)
                            {
                                // For centered text, the rect's center goes to the middle of the
                                // span from pointer to pointer plus text width.
                                float lBaseAnchor = lTextWidht * 0.5f + lIgnoreMargin;
                                lTransform.anchoredPosition = new Vector3(pointerStart + lBaseAnchor + _ShiftX, _CenterAlign ? _ShiftY : lTransform.anchoredPosition.y, lTransform.localPosition.z);
                            }
                            else if (lTextAlignment == TextAlignment.Right)
                            {
                                // For right-aligned text, the rect's right edge goes to pointer
                                // plus text width. Example: rect width 200 and text width 60 give
                                // a base of −40, which puts the right edge at pointer + 60.
                                float lBaseAnchor = -(lTransform.sizeDelta.x * 0.5f - lTextWidht) + lIgnoreMargin;
                                lTransform.anchoredPosition = new Vector3(pointerStart + lBaseAnchor + _ShiftX, _CenterAlign ? _ShiftY : lTransform.anchoredPosition.y, lTransform.localPosition.z);
                            }

                            pointerStart += lTextWidht;

                        }
                        else
                        {

                            float lBaseAnchor = lTransform.sizeDelta.x * 0.5f;

                            if (_MarginFormat)
                            {
                                lBaseAnchor += m_MarginTransform[lTransform]._Left;
                            }

                            lTransform.anchoredPosition = new Vector3(pointerStart + lBaseAnchor + _ShiftX, _CenterAlign ? _ShiftY : lTransform.anchoredPosition.y, lTransform.localPosition.z);
                            pointerStart += lTransform.sizeDelta.x;
                        }
                    }
                    else
                    {


                        float lBaseAnchor = lTransform.sizeDelta.x * 0.5f;

                        if (_MarginFormat)
                        {
                            lBaseAnchor += m_MarginTransform[lTransform]._Left;
                        }

                        lTransform.anchoredPosition = new Vector3(pointerStart + lBaseAnchor + _ShiftX, _CenterAlign ? _ShiftY : lTransform.anchoredPosition.y, lTransform.localPosition.z);
                        pointerStart += lTransform.sizeDelta.x;
                    }

                    if (_MarginFormat)
                    {
                        // _Left already moved this item's position; adding both margins here puts
                        // the next item after this item's right margin.
                        pointerStart += m_MarginTransform[lTransform]._Left + m_MarginTransform[lTransform]._Right;
                    }

                    pointerStart += _Space;
                }
            }
        }

        /// <summary>
        /// Must use the same per-item widths as Align, or centered and right-aligned rows start off
        /// position.
        /// </summary>
        private float GetTotalWidth()
        {
            float lTotalWidth = 0;

            for (int i = 0; i < _Transforms.Count; i++)
            {
                RectTransform lTransform = _Transforms[i];

                if (lTransform.gameObject.activeSelf)
                {
                    if (_MarginFormat)
                    {
                        float lMarginOffset = m_MarginTransform[lTransform]._Left + m_MarginTransform[lTransform]._Right;
                        lTotalWidth += lMarginOffset;
                    }

                    if (_DynamicText)
                    {
                        var lText = m_TextTransform[lTransform];

                        if (lText != null && m_TextDinamicTransform[lText]._DynamicTextSize)
                        {
                            float lTextWidht = lText.preferredWidth;

                            if (lTextWidht >= lTransform.sizeDelta.x)
                                lTextWidht = lTransform.sizeDelta.x;

                            lTotalWidth += lTextWidht;

                        }
                        else
                        {
                            lTotalWidth += lTransform.sizeDelta.x;
                        }
                    }
                    else
                    {
                        lTotalWidth += lTransform.sizeDelta.x;
                    }
                }
            }

            return lTotalWidth;
        }

        /// <summary>
        /// Only the horizontal column of the anchor counts, so upper, middle and lower left all map
        /// to Left.
        /// </summary>
        private TextAlignment GetTextAlignment(Text text)
        {
            if (text.alignment == TextAnchor.LowerLeft || text.alignment == TextAnchor.MiddleLeft || text.alignment == TextAnchor.UpperLeft)
            {
                return TextAlignment.Left;
            }
            else if (text.alignment == TextAnchor.LowerCenter || text.alignment == TextAnchor.MiddleCenter || text.alignment == TextAnchor.UpperCenter)
            {
                return TextAlignment.Center;
            }
            else if (text.alignment == TextAnchor.LowerRight || text.alignment == TextAnchor.MiddleRight || text.alignment == TextAnchor.UpperRight)
            {
                return TextAlignment.Right;
            }
            return TextAlignment.Left;
        }
    }
}

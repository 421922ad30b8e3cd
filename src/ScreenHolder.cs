/*
 * Keeps one view per screen id in m_Screens, and a popup stack in two lists that run index for
 * index: _openedPopups holds the views and m_OpenedPopupIds their ids. ShowScreen is the entry
 * point. For a screen id it closes every popup, hides the old screen and shows the kept or newly
 * made one. For a popup id it makes a fresh instance and pushes it. CloseLastPopup pops and
 * destroys the top popup, and Create loads and instantiates the prefab under this object for both
 * paths.
 */
using System.Collections.Generic;
using Assets.Main.src.app.screens;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Shows screens and popups by their prefab id. A screen (an id ending in "Screen") is made once
/// and kept, hidden while another screen shows; popups stack over it and are destroyed when
/// closed; both screens are made at the start. SIGNAL_SCREEN_CHANGED tells the id now on top after every show and close.
/// </summary>
public class ScreenHolder : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if there is more than one holder, the last one to wake wins.
    /// </summary>
    public static ScreenHolder Instance;

    public Signal<string> SIGNAL_SCREEN_CHANGED = new Signal<string>();
    public List<ScreenView> _openedPopups = new List<ScreenView>();

    private readonly List<string> m_OpenedPopupIds = new List<string>();
    private readonly Dictionary<string, ScreenView> m_Screens = new Dictionary<string, ScreenView>();
    private ScreenView m_CurrentScreen;
    private string m_CurrentScreenId;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Both screens are made at the start; those not shown yet wait hidden.
        foreach (string id in new[] { ScreenIds.CityBuilderScreen, ScreenIds.LevelScreen })
        {
            // A failed Create still stores null under the id, and ShowScreen treats that as absent
            // and tries again.
            if (!m_Screens.ContainsKey(id) && (m_Screens[id] = Create(id)) != null)
            {
                m_Screens[id].gameObject.SetActive(false);
            }
        }
    }

    public void ShowScreen(string id, params object[] initParams)
    {
        ScreenView view;
        if (id.EndsWith("Screen"))
        {
            // Each popup closed here dispatches its own SIGNAL_SCREEN_CHANGED before the screen's
            // dispatch at the end.
            CloseAllPopups();
            if (m_CurrentScreen != null && m_CurrentScreenId != id)
            {
                m_CurrentScreen.FadeOut();
                m_CurrentScreen.gameObject.SetActive(false);
            }
            if (!m_Screens.TryGetValue(id, out view) || view == null)
            {
                view = Create(id);
                if (view == null)
                {
                    return;
                }
                m_Screens[id] = view;
            }
            view.gameObject.SetActive(true);
            // Views are children of this object, so as first sibling the screen draws behind any
            // popup made later.
            view.transform.SetAsFirstSibling();
            m_CurrentScreen = view;
            m_CurrentScreenId = id;
        }
        else
        {
            view = Create(id);
            if (view == null)
            {
                return;
            }
            _openedPopups.Add(view);
            m_OpenedPopupIds.Add(id);
            view.RenderBackground();
        }
        view.Init(initParams);
        view.FadeIn();
        SIGNAL_SCREEN_CHANGED.Dispatch(id);
    }

    public void CloseLastPopup()
    {
        if (_openedPopups.Count == 0)
        {
            return;
        }
        // Removing at the same index keeps both lists aligned. A view destroyed elsewhere compares
        // equal to null and is only dropped from the lists.
        int last = _openedPopups.Count - 1;
        ScreenView view = _openedPopups[last];
        _openedPopups.RemoveAt(last);
        m_OpenedPopupIds.RemoveAt(last);
        if (view != null)
        {
            view.FadeOut();
            Destroy(view.gameObject);
        }
        // With no popups left this names the current screen, which is null if no screen has been
        // shown yet.
        SIGNAL_SCREEN_CHANGED.Dispatch(m_OpenedPopupIds.Count > 0 ? m_OpenedPopupIds[m_OpenedPopupIds.Count - 1] : m_CurrentScreenId);
    }

    public void CloseAllPopups()
    {
        while (_openedPopups.Count > 0)
        {
            CloseLastPopup();
        }
    }

    private ScreenView Create(string id)
    {
        GameObject prefab = Resources.Load<GameObject>(id);
        if (prefab == null)
        {
            Debug.LogError("ScreenHolder: no prefab " + id);
            return null;
        }
        // false keeps the prefab's local layout under the holder.
        GameObject instance = Instantiate(prefab, transform, false);
        ScreenView view = instance.GetComponent<ScreenView>();
        if (view == null)
        {
            Debug.LogError("ScreenHolder: " + id + " has no ScreenView");
            Destroy(instance);
        }
        return view;
    }
}

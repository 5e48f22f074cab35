/*
 * Keeps one active View at a time, plus a back history. Awake stores the instance statically so
 * the static calls reach it. Start initializes and hides every listed view, then shows the
 * starting view. Showing hides the current view and, when remember is true, pushes it onto the
 * stack. ShowLast pops and shows without pushing, so going back never grows the stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    private static UIManager s_instance;

    [SerializeField] private View startingView;
    [SerializeField] private View[] views;

    private View currentView;
    private readonly Stack<View> history = new Stack<View>();

    private void Awake()
    {
        s_instance = this;
    }

    /// <summary>
    /// Returns the first view in the array whose type is T or derives from it, or null if none
    /// matches.
    /// </summary>
    public static T GetView<T>() where T : View
    {
        for(int i = 0; i < s_instance.views.Length; i++)
        {
            if (s_instance.views[i] is T tView)
            {
                return tView;
            }
        }
        return null;
    }

    /// <summary>
    /// The loop does not stop at a match, so if several views match T, each is shown in turn and
    /// the last one ends up current. When remember is true, the earlier matches are pushed and
    /// hidden.
    /// </summary>
    public static void Show<T>(bool remember = true) where T : View
    {
        for (int i = 0; i < s_instance.views.Length; i++)
        {
            if(s_instance.views[i] is T)
            {
                if(s_instance.currentView != null)
                {
                    if (remember)
                        s_instance.history.Push(s_instance.currentView);
                    s_instance.currentView.hide();
                }
                s_instance.views[i].show();
                s_instance.currentView = s_instance.views[i];
            }
        }
    }

    public static void Show(View view, bool remember = true)
    {
        if (s_instance.currentView != null)
        {
            if (remember)
                s_instance.history.Push(s_instance.currentView);
            s_instance.currentView.hide();
        }
        view.show();
        s_instance.currentView = view;
    }

    public static void ShowLast()
    {
        if (s_instance.history.Count > 0)
            Show(s_instance.history.Pop(), false);
    }

    public static void HideViews()
    {
        for (int i = 0; i < s_instance.views.Length; i++)
        {
            s_instance.views[i].hide();
        }
    }

    private void Start()
    {
        for (int i = 0; i < views.Length; i++)
        {
            views[i].Initalize();
            views[i].hide();
        }
        if(startingView != null)
        Show(startingView);
    }
}

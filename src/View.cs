using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Abstract base class for all views.
/// </summary>
public abstract class View : MonoBehaviour
{
    /// <summary>
    /// Initializes whatever is needed of this view.
    /// </summary>
    public abstract void Initalize();

    /// <summary>
    /// Hides this menu.
    /// </summary>
    public virtual void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows this menu.
    /// </summary>
    public virtual void show()
    {
        gameObject.SetActive(true);
    }
}

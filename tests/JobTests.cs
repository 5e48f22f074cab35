/*
 * Checks UIManager, TurnFader and ySorting by building objects on the Engine stub, filling their
 * serialized fields with SetField, advancing frames with Engine.Frame and then asserting on active
 * flags, canvas alpha, text and sorting order. The view subclasses count their Initalize calls so
 * start-up can be checked.
 */
using TMPro;
using UnityEngine;
using Xunit;

public abstract class CountedView : View
{
    public int initialized;
    public override void Initalize() => initialized++;
}
public class MenuView : CountedView { }
public class MapView : CountedView { }
public class ShopView : CountedView { }

// One class: UIManager and the engine hold static state.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new JobTests for each test, so each test gets fresh views, but Engine keeps
    /// every earlier behaviour and runs it again in later frames.
    /// </summary>
    private readonly MenuView menu = new GameObject().AddComponent<MenuView>();
    private readonly MapView map = new GameObject().AddComponent<MapView>();

    private void LoadScene()
    {
        var manager = new GameObject().AddComponent<UIManager>();
        Engine.SetField(manager, "startingView", menu);
        Engine.SetField(manager, "views", new View[] { menu, map });
        // One 0.1 s frame runs the new manager's Start, after its fields have been set.
        Engine.Frame(0.1f);
    }

    private void AssertShown(bool menuShown, bool mapShown) =>
        Assert.Equal((menuShown, mapShown), (menu.gameObject.activeSelf, map.gameObject.activeSelf));

    [Fact]
    public void StartUpInitialisesEveryViewAndShowsOnlyTheStartingView()
    {
        LoadScene();
        Assert.Equal((1, 1), (menu.initialized, map.initialized));
        AssertShown(true, false);
    }

    [Fact]
    public void ShowLastReturnsToTheViewBeforeAndNothingElse()
    {
        LoadScene();
        UIManager.Show<MapView>();
        AssertShown(false, true);
        UIManager.ShowLast();
        AssertShown(true, false);
        UIManager.HideViews();
        UIManager.ShowLast();
        AssertShown(false, false);
    }

    [Fact]
    public void ShowWithoutRememberIsNotReturnedTo()
    {
        LoadScene();
        // Passing false is expected to leave map out of what ShowLast returns to, so the ShowLast
        // that follows keeps map shown.
        UIManager.Show(map, false);
        UIManager.ShowLast();
        AssertShown(false, true);
    }

    [Fact]
    public void GetViewFindsByType()
    {
        LoadScene();
        Assert.Same(map, UIManager.GetView<MapView>());
        Assert.Null(UIManager.GetView<ShopView>());
    }

    [Fact]
    public void HideViewsHidesEveryView()
    {
        LoadScene();
        UIManager.HideViews();
        AssertShown(false, false);
    }

    [Fact]
    public void TurnFaderShowsTheDayThenFadesInAndOut()
    {
        var overlay = new GameObject();
        var group = overlay.AddComponent<CanvasGroup>();
        var text = overlay.AddComponent<TMP_Text>();
        var fader = overlay.AddComponent<TurnFader>();
        Engine.SetField(fader, "txt", text);
        Engine.Frame(0.25f);
        Assert.Equal((0f, false, "Day: 0"), (group.alpha, group.blocksRaycasts, text.text));
        fader.updateTxt(3);
        Assert.Equal("Day: 3", text.text);
        fader.Fading();
        // Frames of 0.25 s; alpha follows the script's timer by one frame.
        var alphas = new[] { 0, .25f, .5f, .75f, 1, 1, 1, 1, 1, .75f, .5f, .25f, 0, 0 };
        for (int i = 0; i < alphas.Length; i++)
        {
            Engine.Frame(0.25f);
            // blocksRaycasts is expected true for the first seven frames (1.75 s) and false from
            // then on, while alpha still reads 1 on the eighth and ninth frames.
            Assert.Equal((alphas[i], i < 7), (group.alpha, group.blocksRaycasts));
        }
    }

    [Fact]
    public void YSortingDrawsHigherSpritesBehind()
    {
        var sprite = new GameObject();
        var renderer = sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<ySorting>();
        // Position is set after ySorting's Awake has run but before the frame that calls its Start
        // and Update.
        sprite.transform.position = new Vector3(0, 1.25f, 0);
        Engine.Frame(0.1f);
        Assert.Equal(-12, renderer.sortingOrder);
    }
}

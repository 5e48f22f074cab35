// Does a scene's part (the objects it holds and their fields) and a game's (its calls), frame by frame.
using System;
using TMPro;
using UnityEngine;

// Each AddComponent runs the new behaviour's Awake at once, before any of the fields below are
// set.
var menu = new GameObject().AddComponent<MenuView>();
var map = new GameObject().AddComponent<MapView>();
var manager = new GameObject().AddComponent<UIManager>();
// Engine.SetField fills the private fields a scene would. They are in place only from Start on,
// which the first Engine.Frame calls.
Engine.SetField(manager, "startingView", menu);
Engine.SetField(manager, "views", new View[] { menu, map });

var overlay = new GameObject();
var group = overlay.AddComponent<CanvasGroup>();
var text = overlay.AddComponent<TMP_Text>();
var fader = overlay.AddComponent<TurnFader>();
Engine.SetField(fader, "txt", text);

var high = Sprite(1.25f);
var low = Sprite(-0.5f);

// Runs Start and then Update on every behaviour created above, since all their objects are still
// active.
Engine.Frame(0.25f);
Console.WriteLine($"After the first frame: {Shown()}");
UIManager.Show<MapView>();
Console.WriteLine($"Show<MapView>: {Shown()}");
UIManager.ShowLast();
Console.WriteLine($"ShowLast: {Shown()}");
Console.WriteLine($"GetView<MapView>: {UIManager.GetView<MapView>()?.GetType().Name ?? "null"}");
UIManager.HideViews();
Console.WriteLine($"HideViews: {Shown()}");

// Fourteen frames of 0.25 s cover 3.5 s; each line prints the elapsed time and the overlay's
// alpha, raycast flag and text after that frame.
fader.updateTxt(2);
fader.Fading();
for (int frame = 1; frame <= 14; frame++)
{
    Engine.Frame(0.25f);
    Console.WriteLine($"{frame * 0.25f:0.00} s: alpha {group.alpha:0.00}, blocksRaycasts {group.blocksRaycasts}, \"{text.text}\"");
}
Console.WriteLine($"Sprite at y 1.25: sortingOrder {high.sortingOrder}; at y -0.5: {low.sortingOrder}");

string Shown() => $"menu shown {menu.gameObject.activeSelf}, map shown {map.gameObject.activeSelf}";

SpriteRenderer Sprite(float y)
{
    // The transform is read before ySorting is added, so the position is already set when that
    // component's Awake runs and when later frames call its Start and Update.
    var sprite = new GameObject();
    sprite.transform.position = new Vector3(0, y, 0);
    sprite.AddComponent<ySorting>();
    return sprite.AddComponent<SpriteRenderer>();
}

class MenuView : View
{
    public override void Initalize() => Console.WriteLine("Menu initialised");
}

class MapView : View
{
    public override void Initalize() => Console.WriteLine("Map initialised");
}

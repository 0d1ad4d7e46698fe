// Does Unity's part: lists the menu entries, makes the objects, fills the fields, sends Awake, OnEnable and Update.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

foreach (Type type in new[] { typeof(LTTextSlideIn), typeof(LTFuncButton) })
{
    AddComponentMenu menu = type.GetCustomAttribute<AddComponentMenu>();
    Console.WriteLine($"Add Component > {menu.componentMenu} (order {menu.componentOrder}): {type.Name}");
}

// AddComponent links the component back to its GameObject, so the printed name reads back as
// "button".
Console.WriteLine($"LTFuncButton added to {new GameObject("button").AddComponent<LTFuncButton>().gameObject.name}");

GameObject title = new GameObject("title");
Text text = title.AddComponent<Text>();
text.text = "Hello";
LTTextSlideIn slide = title.AddComponent<LTTextSlideIn>();
// The fields are set before Awake and OnEnable are sent, because AddComponent sends neither; with
// startOnEnable set, the tests show the intro begins on OnEnable.
slide.mSlideMode = LTTextSlideIn.SLIDEMODE.DISTANCE;
slide.startOnEnable = true;
slide.startPos = new Vector3(-200, 0, 0);
slide.endPos = new Vector3(0, 0, 0);
slide.startSpeed = 200;
slide.maxSpeed = 600;
slide.timeCount = 0.5f;
title.SendMessage("Awake");
title.SendMessage("OnEnable");
Play();
// Play ends once the script disables itself at Show, so startOutro must re-enable it for the
// second Play to run any frames.
slide.startOutro();
Play();

// Each pass sets a fixed 0.1 s frame and prints the status, position and alpha; the loop never
// returns while the slide stays enabled.
void Play()
{
    while (slide.enabled)
    {
        Time.deltaTime = 0.1f;
        title.SendMessage("Update");
        Console.WriteLine($"{slide.mStatus} {slide.transform.localPosition} alpha {text.canvasRenderer.GetAlpha():F2}");
    }
}

// As the tests show, star is found, comet gives null, and only sun, added by name and path, is
// listed among the items.
AtlasMap atlas = new GameObject("atlas").AddComponent<AtlasMap>();
atlas.SetName("icons");
atlas.AddSprite(new Sprite { name = "star" });
atlas.AddSprite(new Sprite { name = "moon" });
atlas.AddSprite("sun", "Sprites/sun");
Console.WriteLine($"atlas {atlas.mAtalsName}: star -> {atlas.GetSpriteByName("star")?.name}, comet -> {atlas.GetSpriteByName("comet")?.name ?? "null"}");
foreach (AtlasItem item in atlas.SpriteItems)
    Console.WriteLine($"item {item.name} -> {item.path}");

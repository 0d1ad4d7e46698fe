/*
 * Exercises the slide-in text script, the atlas map and the function button through the stub
 * engine, driving them the way the example does. A helper builds a GameObject, fills the script's
 * fields and sends Awake and OnEnable. A second helper advances fixed 0.1 s frames by sending
 * Update until the script disables itself or the frame limit runs out. The slide tests check
 * position, alpha and status after the intro and the outro, the atlas test checks lookup by name
 * and the stored items, and the button test checks the base type and the menu attribute.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LTTextSlideInTests
{
    /// <summary>
    /// Start and end differ only in y, so the tests can judge progress by comparing localPosition.y
    /// with the range between them.
    /// </summary>
    static readonly Vector3 start = new Vector3(0, -100, 0), end = new Vector3(0, 100, 0);

    // as the host does
    static LTTextSlideIn Make(LTTextSlideIn.SLIDEMODE mode = LTTextSlideIn.SLIDEMODE.DISTANCE, bool graphic = true, bool startOnEnable = true, float delay = 0)
    {
        GameObject go = new GameObject("text");
        if (graphic)
            go.AddComponent<Text>();
        LTTextSlideIn slide = go.AddComponent<LTTextSlideIn>();
        slide.startPos = start;
        slide.endPos = end;
        slide.timeCount = 1;
        slide.startSpeed = mode == LTTextSlideIn.SLIDEMODE.TIME ? 0 : 100;
        slide.maxSpeed = 1;
        slide.timeToStart = delay;
        slide.mSlideMode = mode;
        slide.startOnEnable = startOnEnable;
        go.SendMessage("Awake");
        go.SendMessage("OnEnable");
        return slide;
    }

    /// <summary>
    /// The loop stops early once the script turns itself off, so the default of 100 frames (10 s)
    /// is an upper bound rather than an exact duration.
    /// </summary>
    static void Frames(LTTextSlideIn slide, int count = 100)
    {
        for (int i = 0; i < count && slide.enabled; i++)
        {
            Time.deltaTime = 0.1f;
            slide.gameObject.SendMessage("Update");
        }
    }

    /// <summary>
    /// This needs a Graphic on the object, because GetComponent gives null without one, so it is
    /// only called on slides built with a Text.
    /// </summary>
    static float Alpha(LTTextSlideIn slide) => slide.GetComponent<Graphic>().canvasRenderer.GetAlpha();

    [Theory]
    [InlineData(LTTextSlideIn.SLIDEMODE.DISTANCE)]
    [InlineData(LTTextSlideIn.SLIDEMODE.TIME)]
    public void SlidesInThenOut(LTTextSlideIn.SLIDEMODE mode)
    {
        LTTextSlideIn slide = Make(mode);
        Assert.Equal(LTTextSlideIn.STATUS.Intro, slide.mStatus);
        // After 5 frames (0.5 s) the intro must be under way: y lies strictly inside -99..99 and
        // alpha strictly between 0 and 1, so the slide is neither unstarted nor finished.
        Frames(slide, 5);
        Assert.InRange(slide.transform.localPosition.y, start.y + 1, end.y - 1);
        Assert.InRange(Alpha(slide), 0.01f, 0.99f);
        // The test expects the exact end position, full alpha and Show, and that the script has
        // turned itself off.
        Frames(slide);
        Assert.Equal(end, slide.transform.localPosition);
        Assert.Equal(1, Alpha(slide));
        Assert.Equal(LTTextSlideIn.STATUS.Show, slide.mStatus);
        Assert.False(slide.enabled);

        // Frames does nothing while the script is disabled, so startOutro must re-enable it; the
        // outro then runs back to start with alpha 0 and ends in Hide.
        slide.startOutro();
        Frames(slide, 3);
        Assert.InRange(slide.transform.localPosition.y, start.y + 1, end.y - 1);
        Frames(slide);
        Assert.Equal(start, slide.transform.localPosition);
        Assert.Equal(0, Alpha(slide));
        Assert.Equal(LTTextSlideIn.STATUS.Hide, slide.mStatus);
    }

    [Theory]
    [InlineData(LTTextSlideIn.SLIDEMODE.ACCELERATE, true)]
    [InlineData(LTTextSlideIn.SLIDEMODE.DISTANCE, false)]
    public void IntroEndsAtEndPosInEachModeAndWithoutAGraphic(LTTextSlideIn.SLIDEMODE mode, bool graphic)
    {
        LTTextSlideIn slide = Make(mode, graphic);
        Frames(slide);
        Assert.Equal(end, slide.transform.localPosition);
        Assert.Equal(LTTextSlideIn.STATUS.Show, slide.mStatus);
    }

    [Fact]
    public void WaitsForTimeToStart()
    {
        // With a 0.55 s delay, five 0.1 s frames add up to 0.5 s, which is still before the start,
        // so the position stays at start; two more frames bring the total to 0.7 s, past the
        // delay.
        LTTextSlideIn slide = Make(delay: 0.55f);
        Frames(slide, 5);
        Assert.Equal(start, slide.transform.localPosition);
        Frames(slide, 2);
        Assert.True(slide.transform.localPosition.y > start.y);
    }

    [Fact]
    public void WithoutStartOnEnableItDisablesItselfUntilStartIntro()
    {
        // Without startOnEnable, the script is expected to disable itself during OnEnable and to
        // report Hide until startIntro is called.
        LTTextSlideIn slide = Make(startOnEnable: false);
        Assert.False(slide.enabled);
        Assert.Equal(LTTextSlideIn.STATUS.Hide, slide.mStatus);
        slide.startIntro();
        Frames(slide);
        Assert.Equal(LTTextSlideIn.STATUS.Show, slide.mStatus);
    }
}

public class AtlasMapTests
{
    [Fact]
    public void FindsSpritesByNameAndKeepsItems()
    {
        AtlasMap atlas = new GameObject("atlas").AddComponent<AtlasMap>();
        Sprite star = new Sprite { name = "star" };
        // Star is added after moon, so the lookup cannot simply return the first sprite, and
        // Assert.Same requires the very same instance.
        atlas.AddSprite(new Sprite { name = "moon" });
        atlas.AddSprite(star);
        atlas.AddSprite("sun", "Sprites/sun");
        Assert.Same(star, atlas.GetSpriteByName("star"));
        Assert.Null(atlas.GetSpriteByName("comet"));
        // Only the name-and-path overload produces an entry in SpriteItems, because Assert.Single
        // demands exactly one item even though two Sprite objects were added.
        AtlasItem item = Assert.Single(atlas.SpriteItems);
        Assert.Equal(("sun", "Sprites/sun"), (item.name, item.path));
    }
}

public class LTFuncButtonTests
{
    [Fact]
    public void IsAButtonInTheComponentMenu()
    {
        // The test expects LTFuncButton to derive from Button and to carry that menu path with
        // order 30.
        Assert.True(typeof(Button).IsAssignableFrom(typeof(LTFuncButton)));
        AddComponentMenu menu = typeof(LTFuncButton).GetCustomAttribute<AddComponentMenu>();
        Assert.Equal(("UI/LT功能性按钮", 30), (menu.componentMenu, menu.componentOrder));
    }
}

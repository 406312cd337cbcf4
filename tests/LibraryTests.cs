/*
 * These tests drive library components through the stub engine: they build objects with
 * AddComponent, set their fields, step frames with Run and then read back scales, colours,
 * vertices and text. Each frame is the stub Time's fixed 1/30 s, so a 0.5 s tween takes 15 frames
 * and a 0.3 s one takes 9, and the wait counts are chosen against those numbers. Private state
 * such as ColorHSV's hue is read through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using uTools;
using Xunit;

public class LibraryTests : WorldTest
{
    [Fact]
    public void TweensReachTheirTargetsOverTheDuration()
    {
        var go = new GameObject("tweened");
        Image image = go.AddComponent<Image>();
        uTweenScale.Begin(go, Vector3.zero, new Vector3(2f, 2f, 2f), 0.5f);
        var color = go.AddComponent<uTweenColor>();
        color.to = Color.red;
        color.duration = 0.5f;
        color.Play(PlayDirection.Forward);
        var value = go.AddComponent<uTweenValue>();
        value.to = 10f;
        value.duration = 0.5f;
        value.Play(PlayDirection.Forward);
        // 7 of the 15 frames leaves the scale near the middle of 0..2, hence the loose 0.5..1.5
        // range.
        Run("wait 7");
        Assert.InRange(go.transform.localScale.x, 0.5f, 1.5f);
        // 7 + 8 = 15 frames make up the full 0.5 s, so exact end values are expected.
        Run("wait 8");
        Assert.Equal(2f, go.transform.localScale.x);
        Assert.Equal(Color.red, image.color);
        Assert.Equal(10f, value.value);

        // With a zero duration the end rotation must hold at once, before any frame runs.
        uTweenRotation.Begin(go, Vector3.zero, new Vector3(0f, 0f, 90f), 0f);
        Assert.Equal(90f, go.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void ColorExtTweensItsGraphicsAndSliderColorsBlend()
    {
        Image image = new GameObject("image").AddComponent<Image>();
        var ext = new GameObject("ext").AddComponent<uTweenColorExt>();
        ext.ImageObjects.Add(image);
        ext.ToColor = Color.green;
        ext.duration = 0.5f;
        var slider = new GameObject("slider").AddComponent<Slider>();
        Image fill = slider.gameObject.AddComponent<Image>();
        slider.gameObject.AddComponent<uSliderColors>();
        Run("wait 1");
        ext.Play(PlayDirection.Forward);
        slider.value = 0.75f;
        Run("wait 15");
        Assert.Equal(Color.green, image.color);
        Assert.Equal(Color.Lerp(Color.yellow, Color.green, 0.5f), fill.color);
    }

    [Fact]
    public void AnimationControllerRunsItsEndActionsAndDoesNothingWithoutATween()
    {
        var go = new GameObject("animated");
        // While the object is inactive, AddComponent does not enable the new behaviours, so they
        // wake together at SetActive(true) with TweenerComponent already set.
        go.SetActive(false);
        var tween = go.AddComponent<uTweenScale>();
        tween.duration = 0.3f;
        var animation = go.AddComponent<UIAnimationController>();
        animation.TweenerComponent = tween;
        go.SetActive(true);
        int ends = 0;
        bool action = false;
        animation.OnAnimationEnd += () => ends++;
        animation.Play(() => action = true);
        // 10 frames cover the 9 that 0.3 s takes, so the end action and the end event have both
        // run.
        Run("wait 10");
        Assert.True(action);
        Assert.Equal(1, ends);
        Assert.Equal(1f, go.transform.localScale.x);
        animation.Reverse();
        Run("wait 10");
        Assert.Equal(0f, go.transform.localScale.x);
        Assert.Equal(2, ends);
        animation.Play();
        Run("wait 3");
        // After 3 frames of playing, Stop is expected to leave the scale at 0, not where the tween
        // had got to.
        animation.Stop();
        Run("wait 10");
        Assert.Equal(0f, go.transform.localScale.x);

        // A controller with no tween assigned must take Play, Reverse and Stop without throwing.
        var bare = new GameObject("bare").AddComponent<UIAnimationController>();
        bare.Play();
        bare.Reverse();
        bare.Stop();
    }

    [Fact]
    public void ColorHSVConvertsBothWaysAndDrawsRandomHuesAllRound()
    {
        // The colour's own alpha is not carried over: compare red, green and blue.
        foreach (Color color in new[] { new Color(0.2f, 0.6f, 0.4f), new Color(0.5f, 0.5f, 0.5f), new Color(0f, 0f, 0f) })
        {
            // Grey and black have no hue, so they check the round trip where hue cannot be derived
            // from the channels.
            Color back = new ColorHSV(color).ToColor();
            Assert.Equal(new[] { color.r, color.g, color.b }, new[] { back.r, back.g, back.b }, (a, b) => System.Math.Abs(a - b) < 1e-5f);
        }

        FieldInfo hue = typeof(ColorHSV).GetField("h", BindingFlags.Instance | BindingFlags.NonPublic);
        // Red 1, green 0, blue 0.5 gives 60 × (0 − 0.5) / 1 = −30 degrees, which wraps to 330,
        // checked to 3 decimals.
        Assert.Equal(330f, (float)hue.GetValue(new ColorHSV(new Color(1f, 0f, 0.5f))), 3);

        // The check fails only if all 50 draws have red as their largest channel.
        Color[] random = Enumerable.Range(0, 50).Select(i => ColorHSV.GetRandomColor()).ToArray();
        Assert.Contains(random, c => c.g > c.r || c.b > c.r);
    }

    [Fact]
    public void CircleFillsAPieOrARingAndClampsItsThickness()
    {
        var circle = new GameObject("circle").AddComponent<UICircle>();
        circle.fillPercent = 50;
        List<UIVertex> pie = circle.Rebuild();
        // The default 100 by 100 size gives radius 50, so vertex 1 lies on the outer edge at x =
        // −50 and vertex 2 at the centre.
        Assert.Equal(180 * 4, pie.Count);
        Assert.Equal(-50f, pie[1].position.x);
        Assert.Equal(0f, pie[2].position.x);

        circle.fill = false;
        circle.thikness = 80;
        Run("wait 1");
        // A ring thicker than the radius of 50 is cut back to 50 after a frame.
        Assert.Equal(50, circle.thikness);
        circle.thikness = 5;
        // With thickness 5 the inner edge sits at −(50 − 5) = −45.
        Assert.Equal(-45f, circle.Rebuild()[2].position.x);
    }

    [Fact]
    public void ScoreLabelFollowsLoopsAndTintsPerEnemy()
    {
        ToScene("Single", "Game");
        GameController controller = Find<GameController>("Controller");
        var ui = new GameObject("label").AddComponent<GameUIController>();
        ui.controller = controller;
        ui.NotificationText = new GameObject("text").AddComponent<Text>();
        ui.BackgroundImage = new GameObject("background").AddComponent<Image>();
        Run("wait 1");
        ui.OnStart();
        Assert.Equal("0", ui.NotificationText.text);
        // The scene has two enemies, and the label has added a colour tween to its background.
        Assert.Equal(2, controller.mainController.GetEvilList().Count);
        Assert.NotNull(ui.BackgroundImage.GetComponent<uTweenColor>());
        controller.LoopFinish();
        Assert.Equal("1", ui.NotificationText.text);
        // After 20 frames the background's colour tween has been removed again.
        Run("wait 20");
        Assert.Null(ui.BackgroundImage.GetComponent<uTweenColor>());
    }

    [Fact]
    public void SingletonKeepsTheFirstInstanceAndDestroysDuplicates()
    {
        IAPController first = IAPController.Instance;
        // The copied prefab brings duplicate singletons, and after one frame only the first
        // instance is left.
        Object.Instantiate(Resources.Load<GameObject>("Prefub/ADStore"));
        Run("wait 1");
        Assert.Same(first, Assert.Single(EngineHost.All<IAPController>()));
        Assert.Same(first, IAPController.Instance);
        Assert.Same(Assert.Single(EngineHost.All<AudioManager>()), AudioManager.Instance);
    }
}

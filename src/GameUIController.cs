/*
 * Shows the loop count and flashes the background when an evil spawns, by subscribing to
 * GameController events in Start. Each spawn adds a uTweenColor that moves the background to a
 * random fully saturated hue at half alpha over half a second. The tween removes itself when it
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using uTools;

public class GameUIController : MonoBehaviour
{
    public Text NotificationText;
    public Image BackgroundImage;

    public GameController controller;

    void Start()
    {
        controller.OnLoopChange += OnChangeScore;
        controller.OnEvilBorn += OnEvilBorn;
    }

    void OnEvilBorn(GameObject evil)
    {
        uTweenColor tweenImage = BackgroundImage.gameObject.AddComponent<uTweenColor>();
        tweenImage.from = BackgroundImage.color;
        tweenImage.to = ColorHSV.GetRandomColor(Random.Range(0f, 360f), 1, 1);
        tweenImage.to.a = 0.5f;
        tweenImage.duration = 0.5f;

        tweenImage.onFinished = new UnityEngine.Events.UnityEvent();
        tweenImage.onFinished.AddListener(OnFinishColorAnimation);

        tweenImage.Play(PlayDirection.Forward);
    }

    void OnFinishColorAnimation()
    {
        // The finished tween is destroyed so the next spawn adds a fresh one; its listeners are
        // removed first.
        uTweenColor animation = BackgroundImage.gameObject.GetComponent<uTweenColor>();

        animation.onFinished.RemoveAllListeners();
        Destroy(animation);
    }

    /// <summary>
    /// Resets the shown count and spawns the first evil at angle 0.
    /// </summary>
    public void OnStart()
    {
        NotificationText.text = "0";
        controller.GenerateEvilPlucky(0);
    }

    public void OnChangeScore(int currentLoop)
    {
        NotificationText.text = currentLoop.ToString();
    }
}
